/*
 * Plays music and effects through AudioSources on one object that is created on first use and kept
 * across level loads. The first source added to that object is the music channel. Effects reuse an
 * idle source other than the music one, or add a new source, so sources pile up only while many
 * effects overlap. Clips load from Resources under "Audio/", and a clip that is not found still
 * reaches Play as null.
 */
using UnityEngine;

/// <summary>
/// Plays music and sound effects by clip name, from Resources/Audio, on the AudioSources of one
/// object that survives level loads.
/// </summary>
public static class GameAudio
{
	public const string SfxContinue = "continue";
	public const string SfxBack = "back";
	public const string SfxBossWakeRoar = "bossWakeRoar";
	public const string MainMenuMusicName = "mainMenuMusic";
	public const string GameMusicName = "gameMusic";
	public const string Zone2MusicName = "zone2Music";
	public const string Zone5MusicName = "zone5Music";
	
	public static bool isSFXMute;
	
	private static GameObject player;
	private static AudioSource music;
	
	/// <summary>
	/// Saved, so the next load starts from it.
	/// </summary>
	public static bool isMusicMute
	{
		// This reads 0 when the key was never set, so music is on by default.
		get { return PlayerPrefs.GetInt("MusicMute") == 1; }
	}
	
	public static void SFXPlay(string name)
	{
		SFXPlay(name, false);
	}
	
	public static void SFXPlay(string name, bool loop)
	{
		SFXPlay(name, loop, 1f);
	}
	
	public static void SFXPlay(string name, bool loop, float volume)
	{
		if(isSFXMute)
		{
			return;
		}
		AudioSource source = null;
		// The loop keeps the last idle non-music source in component order, not the first one.
		foreach(AudioSource s in Player().GetComponents<AudioSource>())
		{
			if(s != music && !s.isPlaying)
			{
				source = s;
			}
		}
		if(source == null)
		{
			source = player.AddComponent<AudioSource>();
		}
		Play(source, name, loop, volume);
	}
	
	public static void MusicPlay(string name)
	{
		// Muting only blocks music from starting; MusicMute(true) leaves a track that is already
		// playing running.
		if(!isMusicMute)
		{
			Player();
			Play(music, name, true, 1f);
		}
	}
	
	public static void MusicStop()
	{
		Player();
		music.Stop();
	}
	
	public static void MusicMute(bool mute)
	{
		PlayerPrefs.SetInt("MusicMute", mute ? 1 : 0);
		PlayerPrefs.Save();
	}
	
	private static GameObject Player()
	{
		if(!player)
		{
			player = new GameObject("GameAudio");
			Object.DontDestroyOnLoad(player);
			music = player.AddComponent<AudioSource>();
		}
		return player;
	}
	
	private static void Play(AudioSource source, string name, bool loop, float volume)
	{
		source.clip = Resources.Load("Audio/" + name) as AudioClip;
		source.loop = loop;
		source.volume = volume;
		source.Play();
	}
}
