/*
 * Translates text through a static dictionary that is filled from a "key = value" language text
 * asset, with keys stored in lowercase. GetText loads the dictionary lazily on the first lookup.
 * LocalizableText runs at Start and rewrites every tk2dTextMesh tagged LocalizableText, using each
 * mesh's current text as the lookup key.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;

public class Localization : MonoBehaviour {

	static Dictionary<string, string> dictionary = new Dictionary<string, string>();
	
	// Use this for initialization
	void Start()
	{
		LocalizableText();
	}
	
	public static string GetText(string key)
	{
	
		
		// Loads the English resource when SplashScene.language is null, and reloads the current
		// language when the dictionary is empty.
		CheckLanguage();		
		
		// Keys are lowercased both on load and on lookup, so "Play" and "PLAY" find the same
		// entry.
		string lowerKey = key.ToLower();
		
		string returnValue = string.Empty;
		
		if(dictionary.ContainsKey(lowerKey)){
			returnValue = dictionary[lowerKey];
		}else {
			Debug.LogWarning(string.Format("Couldn't find key '{0}' in dictionary.", key));
		}
		
		// A missing key returns an empty string, which LocalizableText treats as "leave the
		// original text".
		return returnValue;
	}
	
	static void CheckLanguage(){
		// If we don't have a dictionary loaded, load English by default
		if(SplashScene.language == null)
		{
			SplashScene.language = Resources.Load("Localizations/English") as TextAsset;						
			LoadLanguage();
		} else if (dictionary.Count == 0){
			LoadLanguage();
		}		
	}
	
	static void LoadLanguage()
	{		
		dictionary.Clear();
		
		using (StringReader reader = new StringReader(SplashScene.language.text))
		{
			// Read file line by line
			// Each line should be a valid definition: key value
			// But might not be, so check that
			
			int i = 1;
			string line;
			while((line = reader.ReadLine()) != null)
			{
				// The separator must be exactly " = " with spaces. "title=Hi" yields one element
				// and logs a format error. "a = b = c" stores only "b" under "a".
				string[] split = line.Trim().Split(new string[]{" = "},System.StringSplitOptions.None);
				if(split.Length > 1){
					string key = split[0];
					string val = split[1];
					if(key != null && val != null){
						string nkey = key.ToLower();
						
						
						if(dictionary.ContainsKey(nkey))
						{
							Debug.LogWarning(string.Format("Duplicate key '{1}' in language file '{0}' detected.", SplashScene.language.text, key));
						}

						// A duplicate key only logs a warning; the later line overwrites the
						// earlier value.
						dictionary[nkey] = val;
					}
				} else {
					Debug.LogWarning(string.Format("Format error in language file '{0}' on line {1}. Each line must be of format: key value", SplashScene.language.text, i));
				}
				i++;
			}
		}
	}

	public static void LocalizableText()
	{		
		GameObject[] texts = GameObject.FindGameObjectsWithTag("LocalizableText");
		foreach(var lb in texts){
			tk2dTextMesh obj = lb.GetComponent<tk2dTextMesh>();
			
			string localization = Localization.GetText(obj.text);
			
			if(localization != string.Empty)
				obj.text = localization;			
		}
	}
	
}
