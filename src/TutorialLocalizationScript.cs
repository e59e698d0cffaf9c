/*
 * At start, translates every text mesh tagged LocalizableText, using its current text as the
 * lookup key and keeping the original text when the lookup returns empty.
 */
using UnityEngine;

public class TutorialLocalizationScript : MonoBehaviour 
{
	
	void Start() 
	{
		SetLanguague();
	}
	
	
	void Update()
	{
	}
	
	void SetLanguague()
	{
		GameObject[] locTexts = GameObject.FindGameObjectsWithTag("LocalizableText");
		foreach (GameObject loc in locTexts) {
			tk2dTextMesh textMesh = loc.GetComponent<tk2dTextMesh>();
			string unLoc = Localization.GetText(textMesh.text);
			if (unLoc != string.Empty) {
				textMesh.text = unLoc;
			}
		}
	}
}
