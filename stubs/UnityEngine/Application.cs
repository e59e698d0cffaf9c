// Stand-in for the Unity engine's application services: platform, level loading, device info,
// logging, saved preferences and the Resources folder (read from the program's output folder).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public enum RuntimePlatform
	{
		OSXEditor,
		OSXPlayer,
		WindowsPlayer,
		WindowsEditor,
		IPhonePlayer,
		XBOX360,
		PS3,
		Android,
		WiiU,
		tvOS,
		PSP2,
		PS4,
		XboxOne
	}

	public static class Application
	{
		public static RuntimePlatform platform = RuntimePlatform.WindowsPlayer;
		public static string loadedLevelName = "";

		// The load takes place at the end of the frame, as in the engine.
		public static void LoadLevel(string name)
		{
			Engine.pendingLevel = name;
		}

		public static void Quit()
		{
			Console.WriteLine("Application quit");
			Engine.quit = true;
		}
	}

	public static class SystemInfo
	{
		public static string deviceModel = "PC";
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}

		public static void LogWarning(object message)
		{
			Console.WriteLine("Warning: " + message);
		}
	}

	public static class PlayerPrefs
	{
		internal static readonly Dictionary<string, int> prefs = new Dictionary<string, int>();

		public static int GetInt(string key)
		{
			int value;
			return prefs.TryGetValue(key, out value) ? value : 0;
		}

		public static void SetInt(string key, int value)
		{
			prefs[key] = value;
		}

		public static void Save()
		{
		}
	}

	public static class Resources
	{
		static readonly string[] textTypes = { ".txt", ".xml", ".bytes", ".json", ".csv" };
		static readonly string[] soundTypes = { ".wav", ".ogg", ".mp3", ".aif" };

		// A text file loads as a TextAsset, a sound file as an AudioClip, anything else as null.
		public static Object Load(string path)
		{
			string folder = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path));
			string name = Path.GetFileName(path);
			string file = Directory.Exists(folder) ? Directory.GetFiles(folder, name + ".*").FirstOrDefault() : null;
			if (file == null)
			{
				return null;
			}
			string type = Path.GetExtension(file).ToLower();
			if (textTypes.Contains(type))
			{
				return new TextAsset(File.ReadAllText(file)) { name = name };
			}
			return soundTypes.Contains(type) ? new AudioClip { name = name } : null;
		}
	}
}
