using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

// The engine's state is static, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Resets the engine stand-in and the game's statics, and runs frames of a scene the tests build.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// What the scene printed since the reset.
	/// </summary>
	public static StringWriter log;

	public static void Reset()
	{
		Console.SetOut(log = new StringWriter());
		Engine.Reset();
		GamePlay.androidversion = AndroidVersion.AndroidJoystick;
		GameCenter.achievementDescriptions = null;
		MissionManagerScript.missionStatus = MissionStatus.isNotPlaying;
		SplashScene.language = null;
		GameAudio.isSFXMute = false;
		GlobalVariables.Zone = 1;
		GlobalVariables.Mission = 1;
		((System.Collections.IDictionary)typeof(Localization).GetField("dictionary", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null)).Clear();
	}

	/// <summary>
	/// Runs frames until the condition holds, failing after the given seconds of game time.
	/// </summary>
	public static void Until(Func<bool> condition, float seconds)
	{
		for (float end = Time.time + seconds; !condition(); Engine.Frame())
		{
			Assert.True(Time.time < end, "not reached within " + seconds + " s");
		}
	}

	public static bool Playing(string clip)
	{
		GameObject player = GameObject.Find("GameAudio");
		return player != null && player.GetComponents<AudioSource>().Any(s => s.isPlaying && s.clip.name == clip);
	}

	public static GameObject Make(string name, params Type[] components)
	{
		GameObject made = new GameObject(name);
		foreach (Type type in components)
		{
			typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(type).Invoke(made, null);
		}
		return made;
	}
}
