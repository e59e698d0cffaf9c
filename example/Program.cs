using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.SocialPlatforms;

/// <summary>
/// The start: builds the main menu scene and runs its frames from typed input, one a line:
/// "wait SECONDS", "key KEYNAME" (down one frame, up the next) or "click OBJECTNAME" (the mouse
/// pressed and released over it), printing after each what a player sees. Options: --build NAME
/// (the store build, an AndroidVersion) and --platform NAME (a RuntimePlatform).
/// </summary>
public static class Program
{
	public static void Main(string[] args)
	{
		for (int i = 0; i + 1 < args.Length; i += 2)
		{
			if (args[i] == "--build")
			{
				GamePlay.androidversion = Enum.Parse<AndroidVersion>(args[i + 1]);
			}
			else if (args[i] == "--platform")
			{
				Application.platform = Enum.Parse<RuntimePlatform>(args[i + 1]);
			}
		}
		Social.Active.descriptions = new IAchievementDescription[16];
		for (int i = 0; i < 16; i++)
		{
			Social.Active.descriptions[i] = new AchievementDescription { image = new Texture2D(64, 64), title = "Achievement " + i };
		}
		MainMenuScene.Build();
		string line;
		while (!Engine.quit && (line = Console.ReadLine()) != null)
		{
			Console.WriteLine(Step(line) ? MainMenuScene.Describe() : "Not understood: " + line);
		}
	}

	/// <summary>
	/// Runs the frames of one line of input; false when the line is not understood.
	/// </summary>
	public static bool Step(string line)
	{
		string[] words = line.Trim().Split(' ', 2);
		float seconds;
		KeyCode key;
		if (words.Length < 2)
		{
			return false;
		}
		if (words[0] == "wait" && float.TryParse(words[1], CultureInfo.InvariantCulture, out seconds))
		{
			Engine.Run(seconds);
		}
		else if (words[0] == "key" && Enum.TryParse(words[1], out key))
		{
			Input.SetKey(key, true);
			Engine.Frame();
			Input.SetKey(key, false);
			Engine.Frame();
		}
		else if (words[0] == "click" && GameObject.Find(words[1]) != null)
		{
			Input.mousePosition = GameObject.Find(words[1]).transform.position;
			Input.SetMouseButton(true);
			Engine.Frame();
			Input.SetMouseButton(false);
			Engine.Frame();
		}
		else
		{
			return false;
		}
		return true;
	}
}
