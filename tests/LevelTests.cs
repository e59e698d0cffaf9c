/*
 * Drives the level scripts frame by frame and checks what they visibly do: the boss intro and
 * ending images, the cloud transitions between scenes, the fog sound, the music and pause buttons,
 * the back-to-levels button, the back button on TV devices and a rotating object. Each test builds
 * bare objects with `Scenes.Make`, advances game time with `Engine.Frame`, `Engine.Run` or
 * `Scenes.Until`, and asserts on colours, positions, playing clips and the names in
 * `Engine.loadedLevels`. Game statics such as the mission status and the platform are set directly
 * before the first frame, because the scripts read them as they run.
 */
using UnityEngine;
using Xunit;

public class LevelTests
{
	/// <summary>
	/// xUnit creates a new instance for every test, so the engine and the game statics are reset
	/// before each one.
	/// </summary>
	public LevelTests()
	{
		Scenes.Reset();
	}

	/// <summary>
	/// Builds the object a boss script animates and returns its renderer, so a test can read both
	/// the colour and the transform. The object is named "Image" so that `click Image` can reach
	/// it.
	/// </summary>
	static SpriteRenderer Image<T>() where T : Component, new()
	{
		GameObject image = Scenes.Make("Image", typeof(SpriteRenderer), typeof(BoxCollider));
		image.AddComponent<T>();
		return image.GetComponent<SpriteRenderer>();
	}

	[Fact]
	public void BossIntroFadesInScrollsRoarsAndLoadsTheBossLevel()
	{
		SpriteRenderer image = Image<BossIntroScript>();
		// After one frame the image is nearly black (blue 0.02), and it reaches full white by 1.1
		// s, so the fade-in lasts about a second.
		Engine.Frame();
		Assert.True(Scenes.Playing(GameAudio.MainMenuMusicName));
		Assert.Equal(0.02f, image.color.b, 3);
		Engine.Run(1.1f);
		Assert.Equal(Color.white, image.color);
		// The roar starts within 3 s of the fade-in ending, with the image scrolled up to y of
		// about 3.
		Scenes.Until(() => Scenes.Playing(GameAudio.SfxBossWakeRoar), 3f);
		Assert.InRange(image.transform.localPosition.y, 3f, 3.03f);
		Engine.Run(3.5f);
		Assert.False(Scenes.Playing(GameAudio.SfxBossWakeRoar));
		Assert.Equal(1f, image.color.b);
		// The fade-out starts within a second after the roar ends, by which time the image has
		// moved above y 7.
		Scenes.Until(() => image.color.b < 1f, 1f);
		Assert.True(image.transform.localPosition.y > 7f);
		Scenes.Until(() => Engine.loadedLevels.Count > 0, 1.1f);
		Assert.Equal(new[] { "Level_5_10_3 R" }, Engine.loadedLevels);
		Assert.True(Scenes.Playing(GameAudio.Zone5MusicName));

		// Second run: Return pressed at 0.5 s skips the rest, and the boss level loads within 0.6
		// s.
		Scenes.Reset();
		Image<BossIntroScript>();
		Program.Step("wait 0.5");
		Program.Step("key Return");
		Scenes.Until(() => Engine.loadedLevels.Count > 0, 0.6f);
	}

	[Fact]
	public void BossEndingSlidesToItsEndFadesOutAndReturnsToTheLevels()
	{
		Camera camera = Scenes.Make("Camera", typeof(Camera)).GetComponent<Camera>();
		// Set away from 5 so the final check shows that the script puts the camera size back to 5
		// when it leaves.
		camera.orthographicSize = 8f;
		SpriteRenderer image = Image<BossFinalScript>();
		Engine.Frame();
		Assert.True(Scenes.Playing(GameAudio.Zone2MusicName));
		// After 11.1 s the image has slid to about x -10, about halfway to its end at -22.
		Engine.Run(11.1f);
		Assert.InRange(image.transform.localPosition.x, -10.5f, -9.5f);
		Scenes.Until(() => image.color.b < 1f, 13f);
		Assert.Equal(-22f, image.transform.localPosition.x, 3);
		// The scene loads between 3.9 s and 4.1 s after the fade-out has started.
		Engine.Run(3.9f);
		Assert.Empty(Engine.loadedLevels);
		Engine.Run(0.2f);
		Assert.Equal(new[] { "Levels" }, Engine.loadedLevels);
		Assert.Equal(5f, camera.orthographicSize);

		// Second run: a click at 2 s jumps straight to the end position and starts the fade, and
		// "Levels" loads within 4.1 s.
		Scenes.Reset();
		Scenes.Make("Camera", typeof(Camera));
		image = Image<BossFinalScript>();
		Program.Step("wait 2");
		Program.Step("click Image");
		Assert.Equal(-22f, image.transform.localPosition.x);
		Assert.True(image.color.b < 1f);
		Scenes.Until(() => Engine.loadedLevels.Count > 0, 4.1f);
	}

	/// <summary>
	/// Sets the loaded level name first because the next scene is chosen from it, gives the clouds
	/// one child renderer, and sets `enterMode` right after `AddComponent`, before any frame has
	/// run.
	/// </summary>
	static CloudsScript Clouds(string level, bool enterMode)
	{
		Application.loadedLevelName = level;
		GameObject clouds = new GameObject("Clouds");
		Scenes.Make("Cloud", typeof(SpriteRenderer)).transform.SetParent(clouds.transform);
		clouds.AddComponent<CloudsScript>().enterMode = enterMode;
		return clouds.GetComponent<CloudsScript>();
	}

	[Fact]
	public void CloudsWaitHiddenThenCrossAndLoadTheNextScene()
	{
		// In enter mode the clouds sit at x 40 with their renderer off until `ShowClouds`. The
		// next level then loads between 3.9 s and 4.1 s later, with the last number going from 1
		// to 2.
		CloudsScript clouds = Clouds("Level_5_10_1 R", true);
		SpriteRenderer cloud = clouds.GetComponentsInChildren<SpriteRenderer>()[0];
		Engine.Run(1f);
		Assert.Equal(40f, clouds.transform.localPosition.x);
		Assert.False(cloud.enabled);
		clouds.gameObject.SendMessage("ShowClouds");
		Assert.True(cloud.enabled);
		Engine.Run(3.9f);
		Assert.Empty(Engine.loadedLevels);
		Engine.Run(0.2f);
		Assert.Equal(new[] { "Level_5_10_2 R" }, Engine.loadedLevels);
	}

	/// <summary>
	/// From level 3 the next scene depends on the platform. From level 2 nothing loads within 4.2
	/// s.
	/// </summary>
	[Theory]
	[InlineData("Level_5_10_3 R", RuntimePlatform.Android, "Level_5_10_4 Android R")]
	[InlineData("Level_5_10_3 R", RuntimePlatform.WindowsPlayer, "Level_5_10_4 R")]
	[InlineData("Level_5_10_2 R", RuntimePlatform.WindowsPlayer, null)]
	public void CloudsLeadOnByScene(string level, RuntimePlatform platform, string next)
	{
		Application.platform = platform;
		CloudsScript clouds = Clouds(level, true);
		Engine.Frame();
		clouds.gameObject.SendMessage("ShowClouds");
		Engine.Run(4.2f);
		Assert.Equal(next == null ? new string[0] : new[] { next }, Engine.loadedLevels);
	}

	[Fact]
	public void CloudsLeaveMirroredAndAShowAfterAnExitCrossesAtOneSpeed()
	{
		// Exit mode mirrors the clouds with an x scale of -3 and moves them to x -40 over 4 s.
		CloudsScript clouds = Clouds("Level_5_10_1 R", false);
		Engine.Frame();
		Assert.Equal(-3f, clouds.transform.localScale.x);
		Engine.Run(4f);
		Assert.Equal(-40f, clouds.transform.localPosition.x);
		// `ShowClouds` after the exit moves them from -40 to about -5 in 3 s, about 11.7 units a
		// second, and the load follows by 4.1 s.
		clouds.gameObject.SendMessage("ShowClouds");
		Engine.Run(3f);
		Assert.Empty(Engine.loadedLevels);
		Assert.Equal(-5f, clouds.transform.localPosition.x, 1);
		Engine.Run(1.1f);
		Assert.Equal(new[] { "Level_5_10_2 R" }, Engine.loadedLevels);

		Scenes.Reset();
		// With an empty level name, `HideClouds` also mirrors the clouds, and they reach about x 5
		// after one second.
		clouds = Clouds("", true);
		Engine.Frame();
		clouds.gameObject.SendMessage("HideClouds");
		Assert.Equal(-3f, clouds.transform.localScale.x);
		Engine.Run(1f);
		Assert.Equal(5f, clouds.transform.localPosition.x, 1);
	}

	[Fact]
	public void FogSoundFollowsTheSfxMuteAndTheMissionPause()
	{
		AudioSource fog = Scenes.Make("Fog", typeof(AudioSource), typeof(FogScript)).GetComponent<AudioSource>();
		fog.clip = new AudioClip();
		fog.loop = true;
		fog.Play();
		// Muting sound effects mutes the looping fog source. A paused or finished mission stops
		// it, and `isPlaying` starts it again.
		GameAudio.isSFXMute = true;
		Engine.Frame();
		Assert.True(fog.mute);
		GameAudio.isSFXMute = false;
		MissionManagerScript.missionStatus = MissionStatus.isPaused;
		Engine.Frame();
		Assert.False(fog.mute);
		Assert.False(fog.isPlaying);
		MissionManagerScript.missionStatus = MissionStatus.isFinished;
		Engine.Frame();
		Assert.False(fog.isPlaying);
		MissionManagerScript.missionStatus = MissionStatus.isPlaying;
		Engine.Frame();
		Assert.True(fog.isPlaying);
	}

	[Fact]
	public void MusicButtonMutesAndUnmutesFromTheSavedFlag()
	{
		// The muted flag is saved before the button exists, so the first frame must show the off
		// icon.
		GameAudio.MusicMute(true);
		tk2dSprite icon = Scenes.Make("MusicButton", typeof(tk2dSprite), typeof(Collider2D), typeof(MusicButtonScriptBoss)).GetComponent<tk2dSprite>();
		Engine.Frame();
		Assert.Equal("musicOffBtn", icon.CurrentSprite.name);
		Program.Step("click MusicButton");
		Assert.Equal("musicOnBtn", icon.CurrentSprite.name);
		Assert.False(GameAudio.isMusicMute);
		Assert.True(Scenes.Playing(GameAudio.GameMusicName));
		Program.Step("click MusicButton");
		Assert.Equal("musicOffBtn", icon.CurrentSprite.name);
		Assert.Equal(1, PlayerPrefs.GetInt("MusicMute"));
		Assert.False(Scenes.Playing(GameAudio.GameMusicName));
		// While muted, asking for music plays nothing.
		GameAudio.MusicPlay(GameAudio.GameMusicName);
		Assert.False(Scenes.Playing(GameAudio.GameMusicName));
	}

	[Fact]
	public void PauseButtonShowsWhilePlayingAndPausesThroughThePauseMenu()
	{
		// The pause menu is found by its tag, so the tag must be set.
		Scenes.Make("PauseMenu", typeof(PauseMenuScript)).tag = "PauseMenu";
		GameObject button = Scenes.Make("PauseButton", typeof(SpriteRenderer), typeof(Collider2D), typeof(PauseButtonScriptBoss));
		Engine.Frame();
		// Both the renderer and the collider stay off until the mission is playing. After the
		// click pauses the mission, the collider turns off again.
		Assert.False(button.GetComponent<Renderer>().enabled);
		Assert.False(button.GetComponent<Collider2D>().enabled);
		MissionManagerScript.missionStatus = MissionStatus.isPlaying;
		Engine.Frame();
		Assert.True(button.GetComponent<Renderer>().enabled);
		Program.Step("click PauseButton");
		Assert.Equal(MissionStatus.isPaused, MissionManagerScript.missionStatus);
		Assert.False(button.GetComponent<Collider2D>().enabled);
	}

	[Theory]
	[InlineData(MissionStatus.isPaused, "PauseMenu")]
	[InlineData(MissionStatus.isFinished, "FinalMenu")]
	[InlineData(MissionStatus.isPlaying, null)]
	public void BackToLevelsGoesThroughTheMenuOfTheMissionState(MissionStatus status, string menu)
	{
		GameObject pauseMenu = Scenes.Make("PauseMenu", typeof(PauseMenuScript));
		pauseMenu.tag = "PauseMenu";
		Scenes.Make("FinalMenu", typeof(FinalMenuScript)).tag = "FinalMenu";
		Scenes.Make("LevelsButton", typeof(Collider2D), typeof(LevelsButtonSpriteBoss));
		MissionManagerScript.missionStatus = status;
		// Only the final menu is left active for the finished case.
		if (menu == "FinalMenu")
		{
			pauseMenu.SetActive(false);
		}
		Program.Step("click LevelsButton");
		// The continue sound plays in every case, but "Levels" loads only when a menu matches the
		// status.
		Assert.True(Scenes.Playing(GameAudio.SfxContinue));
		Assert.Equal(menu == null ? new string[0] : new[] { "Levels" }, Engine.loadedLevels);
	}

	[Theory]
	[InlineData(AndroidVersion.androidAmazon, "AFTM", false)]
	[InlineData(AndroidVersion.androidAmazon, "KFTT", true)]
	[InlineData(AndroidVersion.androidGoogle, "AFTM", true)]
	public void BackButtonHidesOnAmazonTvDevices(AndroidVersion build, string model, bool shown)
	{
		// Only the Amazon build on an "AFTM" model hides the button. Another model, or the Google
		// build, keeps it shown.
		GamePlay.androidversion = build;
		SystemInfo.deviceModel = model;
		GameObject button = Scenes.Make("BackButton", typeof(HideBackButtonOnConsoles));
		Engine.Frame();
		Assert.Equal(shown, button.activeSelf);
	}

	[Fact]
	public void RotationTurnsAboutZAtItsSpeed()
	{
		// At 90 degrees a second for 2 s, the gear turns 180 degrees about z.
		Scenes.Make("Gear", typeof(rotateObject)).GetComponent<rotateObject>().rotationSpeedZ = 90f;
		Engine.Run(2f);
		Assert.Equal(180f, GameObject.Find("Gear").transform.eulerAngles.z, 2);
	}
}
