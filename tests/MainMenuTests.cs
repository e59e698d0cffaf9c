/*
 * Builds the main menu scene and drives it through the same text commands `Program` reads: the
 * intro, skipping it, keyboard and joystick navigation shown by a tint, play, credits, quitting,
 * and the achievement buttons of the Google, Amazon and Game Center builds. The flags on
 * `LogoAnimation` carry the intro state between the scripts, and leaving for "Levels" resets them.
 * Social sign-in, the Amazon client and player prefs are set and read directly to steer each
 * build's buttons.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SocialPlatforms;
using Xunit;

public class MainMenuTests
{
	public MainMenuTests()
	{
		Scenes.Reset();
	}

	static GameObject Find(string name)
	{
		return GameObject.Find(name);
	}

	/// <summary>
	/// The build has to be set before the scene is built, because the achievement buttons present
	/// depend on it.
	/// </summary>
	static void Build(AndroidVersion build)
	{
		GamePlay.androidversion = build;
		MainMenuScene.Build();
	}

	// Skips the intro with Submit and waits until the menu has seen its buttons' animation.
	static void ToMenu()
	{
		// Waits past the first second, since earlier skips are ignored.
		Program.Step("wait 1.1");
		Program.Step("key Return");
		Scenes.Until(() => LogoAnimation.showButtonsMain, 2f);
		Engine.Frame();
	}

	static void Press(string key)
	{
		// `Step` returns false for a command it cannot parse, so a typo fails the test here.
		Assert.True(Program.Step("key " + key));
	}

	static string Selected()
	{
		// The selected button has its material's red channel at 0. At most one may be tinted, and
		// the method returns null when none is.
		string[] tinted = new[] { "playBtn", "creditsBtn", "achievementsBtn", "achievementsAndroidBtn" }
			.Where(n => Find(n) != null && Find(n).GetComponent<Renderer>().material.color.r == 0f).ToArray();
		Assert.True(tinted.Length <= 1);
		return tinted.FirstOrDefault();
	}

	static void SignedInWithDescriptions()
	{
		// Gives the social platform one achievement description, which the Game Center button
		// needs before it appears.
		Social.Active.descriptions = new IAchievementDescription[] { new AchievementDescription { title = "first" } };
	}

	[Fact]
	public void IntroPlaysByItselfToTheMenu()
	{
		MainMenuScene.Build();
		tk2dSpriteAnimator enemy = Find("enemySprite").GetComponent<tk2dSpriteAnimator>();
		tk2dSpriteAnimator mop = Find("mopSprite").GetComponent<tk2dSpriteAnimator>();
		Scenes.Until(() => enemy.IsPlaying("enemyCollision"), 3f);
		Scenes.Until(() => enemy.IsPlaying("enemyPlatform"), 3f);
		Assert.NotNull(Find("inestablePlatform").GetComponent<Rigidbody2D>());
		Assert.NotNull(Find("inestablePlatform2").GetComponent<Rigidbody2D>());
		Assert.Equal(0.5f, Find("FallStructures").GetComponent<Rigidbody2D>().gravityScale);
		Assert.True(mop.IsPlaying("mopFalling"));
		Assert.NotNull(mop.GetComponent<Rigidbody2D>());
		Assert.True(Scenes.Playing("MainScene_crash"));
		// The camera pan is playing only after two more frames.
		Engine.Frame();
		Engine.Frame();
		Animation pan = Find("Cameras").GetComponent<Animation>();
		Assert.True(pan.isPlaying);
		// By 2.1 s the mop has lost its physics body, and the logo does not exist yet.
		Engine.Run(2.1f);
		Assert.Null(mop.GetComponent<Rigidbody2D>());
		Assert.Null(Find("MopLogo"));

		// The logo appears once the pan ends, and the intro flag clears within 0.1 s as the mop
		// emerges at (32, 6).
		Scenes.Until(() => !pan.isPlaying, 5f);
		Engine.Frame();
		Assert.NotNull(Find("MopLogo"));
		Scenes.Until(() => !LogoAnimation.isIntro, 0.1f);
		Assert.True(mop.IsPlaying("mopEmerging"));
		Assert.Equal(32f, mop.transform.position.x);
		Assert.Equal(6f, mop.transform.position.y);
		Animation menuButtons = Find("MainScreen_GUI_Buttons").GetComponent<Animation>();
		Engine.Run(1.4f);
		Assert.False(menuButtons.isPlaying);
		// The first press comes before the buttons' animation has run and lands on play without
		// stepping past it. The animation then plays within 0.2 s.
		Press("RightArrow");
		Assert.Equal("playBtn", Selected());
		Engine.Run(0.2f);
		Assert.True(menuButtons.isPlaying);
		Transform play = Find("playBtn").transform;
		// The play button is scaled down to between 0 and 0.24 within a second.
		Scenes.Until(() => play.localScale.x > 0f && play.localScale.x < 0.24f, 1f);
		Press("RightArrow");
		Assert.Equal("creditsBtn", Selected());
		Assert.False(mop.GetComponent<CircleCollider2D>().isTrigger);
		Scenes.Until(() => Scenes.Playing("MainScene_trash2"), 2f);
	}

	[Fact]
	public void ClickOrSubmitSkipsToTheLogoAfterTheFirstSecond()
	{
		MainMenuScene.Build();
		Program.Step("wait 0.5");
		Press("Return");
		Program.Step("click Tower");
		Engine.Frame();
		Assert.Null(Find("MopLogo"));
		Assert.False(LogoAnimation.skipIntro);

		Program.Step("wait 0.5");
		Program.Step("click Tower");
		Assert.NotNull(Find("MopLogo"));
		Assert.Equal(32.2f, Find("Cameras").transform.localPosition.x);
		Assert.True(Scenes.Playing(GameAudio.SfxBack));
		Program.Step("wait 0.2");
		Assert.False(LogoAnimation.isIntro);
		Assert.Equal(32f, Find("mopSprite").transform.position.x);
	}

	[Fact]
	public void NavigationStepsOnReleaseAndTintsTheSelection()
	{
		MainMenuScene.Build();
		ToMenu();
		Assert.Equal("playBtn", Selected());
		// Selection moves when the key is released, not while it is held, and the button it leaves
		// returns to white.
		Input.SetKey(KeyCode.RightArrow, true);
		Engine.Frame();
		Assert.Equal("playBtn", Selected());
		Input.SetKey(KeyCode.RightArrow, false);
		Engine.Frame();
		Assert.Equal("creditsBtn", Selected());
		Assert.Equal(Color.white, Find("playBtn").GetComponent<Renderer>().material.color);

		// Pushing joystick axis 1 to -1 and back to 0 steps back once. Up, Down and Tab also step.
		Input.SetJoystickAxis(1, -1f);
		Engine.Frame();
		Input.SetJoystickAxis(1, 0f);
		Engine.Frame();
		Assert.Equal("playBtn", Selected());
		Press("UpArrow");
		Assert.Equal("creditsBtn", Selected());
		Press("DownArrow");
		Assert.Equal("playBtn", Selected());
		Press("Tab");
		Assert.Equal("creditsBtn", Selected());

		// While the credits are open, Left and Right leave the selection on the credits button.
		Press("Return");
		Assert.NotNull(Find("Credits"));
		Press("LeftArrow");
		Press("RightArrow");
		Assert.Equal("creditsBtn", Selected());
	}

	[Fact]
	public void SteppingWrapsAtTheLastSlotShownBothWays()
	{
		MainMenuScene.Build();
		ToMenu();
		// With only play and credits shown, stepping left from play wraps to credits. In the Game
		// Center build, achievements is the third and last slot.
		Press("LeftArrow");
		Assert.Equal("creditsBtn", Selected());
		Press("RightArrow");
		Assert.Equal("playBtn", Selected());

		Scenes.Reset();
		SignedInWithDescriptions();
		Build(AndroidVersion.GAMECENTER);
		ToMenu();
		Press("RightArrow");
		Press("RightArrow");
		Assert.Equal("achievementsBtn", Selected());
		Press("RightArrow");
		Assert.Equal("playBtn", Selected());
		Press("LeftArrow");
		Assert.Equal("achievementsBtn", Selected());
	}

	[Fact]
	public void SubmitOnPlayLoadsTheLevelsSceneOnceAndResetsTheIntro()
	{
		MainMenuScene.Build();
		ToMenu();
		// Return is held for a single frame. Two frames later "Levels" has loaded, and the intro
		// flags are reset so the next visit plays the intro again.
		Input.SetKey(KeyCode.Return, true);
		Engine.Frame();
		Input.SetKey(KeyCode.Return, false);
		Assert.False(LogoAnimation.isIntro);
		Engine.Frame();
		Engine.Frame();
		Assert.Equal(new[] { "Levels" }, Engine.loadedLevels);
		Assert.Equal("Levels", Application.loadedLevelName);
		Assert.True(LogoAnimation.isIntro);
		Assert.False(LogoAnimation.skipIntro);
		Assert.False(LogoAnimation.showButtonsMain);
		Assert.True(enemyCrushed.canMove);
	}

	[Fact]
	public void ClickOnPlayLoadsTheLevelsScene()
	{
		MainMenuScene.Build();
		ToMenu();
		Program.Step("click playBtn");
		Engine.Frame();
		Assert.Equal(new[] { "Levels" }, Engine.loadedLevels);
	}

	[Fact]
	public void CreditsOpenAndCloseBySubmitClickAndEscape()
	{
		MainMenuScene.Build();
		ToMenu();
		Press("RightArrow");
		Press("Return");
		Engine.Frame();
		Assert.NotNull(Find("Credits"));
		Assert.NotNull(Find("arrow"));
		Assert.Equal("creditsBackBtn", Find("creditsBtn").GetComponent<SpriteRenderer>().sprite.name);
		// Return and clicks both toggle the credits. While the credits are open, Escape closes
		// them instead of quitting.
		Press("Return");
		Engine.Frame();
		Assert.Null(Find("Credits"));
		Assert.Null(Find("arrow"));
		Assert.Equal("creditsBtn", Find("creditsBtn").GetComponent<SpriteRenderer>().sprite.name);

		Program.Step("click creditsBtn");
		Assert.NotNull(Find("Credits"));
		Program.Step("click creditsBtn");
		Assert.Null(Find("Credits"));
		Program.Step("click creditsBtn");
		Press("Escape");
		Assert.Null(Find("Credits"));
		Assert.False(Engine.quit);
	}

	[Fact]
	public void EscapeQuitsOnlyAfterTheFirstSecond()
	{
		MainMenuScene.Build();
		// Escape at 0.5 s is ignored. After 1 s it quits.
		Program.Step("wait 0.5");
		Press("Escape");
		Assert.False(Engine.quit);
		Program.Step("wait 0.5");
		Press("Escape");
		Assert.True(Engine.quit);
	}

	[Fact]
	public void MistypedLinesAreRefusedAndTheNextLineStillRuns()
	{
		System.IO.TextWriter before = System.Console.Out;
		System.IO.StringWriter output = new System.IO.StringWriter();
		System.Console.SetOut(output);
		// `Main` reads commands from standard input until `key Escape` quits. Each line it cannot
		// parse is echoed after the 16-character prefix "Not understood: ", which `Substring(16)`
		// strips off.
		System.Console.SetIn(new System.IO.StringReader("wait 10\nkey Nope\nwait soon\nwait\nclick\nkey Escape\n"));
		Program.Main(new string[0]);
		System.Console.SetOut(before);
		Assert.Equal(new[] { "key Nope", "wait soon", "wait", "click" }, output.ToString().Split('\n').Where(l => l.StartsWith("Not understood: ")).Select(l => l.Substring(16).TrimEnd()));
		Assert.True(Engine.quit);
	}

	[Fact]
	public void GoogleBuildSignsInAndOutFromItsButton()
	{
		Build(AndroidVersion.androidGoogle);
		GameObject signIn = Find("googleSignInOutBtn");
		GameObject achievements = Find("googleAchievementsBtn");
		Program.Step("wait 1.1");
		// The sign-in button is hidden during the intro. Once the menu shows, it is dimmed to
		// alpha 0.3 while signed out, and the plain achievements button does not exist.
		Assert.False(signIn.activeSelf);
		ToMenu();
		Engine.Run(1f);
		Assert.True(signIn.activeSelf);
		Assert.Equal(0.3f, signIn.GetComponent<SpriteRenderer>().material.color.a);
		Assert.False(achievements.activeSelf);
		Assert.False(Find("achievementsBtn") != null);

		// A refused sign-in leaves the button dimmed. A successful one sets full alpha, shows the
		// achievements button and saves `isLogged` as 1.
		Social.Active.refuseSignIn = true;
		Program.Step("click googleSignInOutBtn");
		Assert.False(Social.localUser.authenticated);
		Assert.Equal(0.3f, signIn.GetComponent<SpriteRenderer>().material.color.a);

		Social.Active.refuseSignIn = false;
		Program.Step("click googleSignInOutBtn");
		Assert.True(Social.localUser.authenticated);
		Assert.Equal(1f, signIn.GetComponent<SpriteRenderer>().material.color.a);
		Assert.True(achievements.activeSelf);
		Assert.Equal(1, PlayerPrefs.GetInt("isLogged"));
		Program.Step("click googleAchievementsBtn");
		Assert.Equal(1, Social.Active.achievementsUIShown);

		Program.Step("click googleSignInOutBtn");
		Assert.False(Social.localUser.authenticated);
		Assert.Equal(0, PlayerPrefs.GetInt("isLogged"));
		// After signing out, the dim alpha and the hidden achievements button return within a
		// second.
		Engine.Run(1f);
		Assert.Equal(0.3f, signIn.GetComponent<SpriteRenderer>().material.color.a);
		Assert.False(achievements.activeSelf);
	}

	[Fact]
	public void AmazonBuildShowsItsButtonWhileTheServiceIsReady()
	{
		Build(AndroidVersion.androidAmazon);
		GameObject button = Find("achievementsAndroidBtn");
		Engine.Run(0.1f);
		Assert.True(AGSClient.IsServiceReady());
		Assert.True(button.activeSelf);
		// The button still shows 2.9 s after the service stops being ready and is gone by 3 s. It
		// comes back within 3 s once the service is ready again.
		AGSClient.ready = false;
		Engine.Run(2.9f);
		Assert.True(button.activeSelf);
		Engine.Run(0.1f);
		Assert.False(button.activeSelf);
		AGSClient.ready = true;
		Engine.Run(3f);
		Assert.True(button.activeSelf);

		ToMenu();
		Press("RightArrow");
		Press("RightArrow");
		Assert.Equal("achievementsAndroidBtn", Selected());
		// Submit and a click each open the achievements overlay once.
		Press("Return");
		Engine.Frame();
		Assert.Equal(1, AGSClient.overlaysShown);
		Program.Step("click achievementsAndroidBtn");
		Assert.Equal(2, AGSClient.overlaysShown);
	}

	[Fact]
	public void GameCenterBuildShowsTheAchievementsButtonOnceSignedInWithDescriptions()
	{
		SignedInWithDescriptions();
		Build(AndroidVersion.GAMECENTER);
		GameObject button = Find("achievementsBtn");
		Engine.Frame();
		// The button is active after the first frame, its renderer is off on the next frame, and
		// both the renderer and the collider are on within 0.2 s.
		Assert.True(button.activeSelf);
		Engine.Frame();
		Assert.False(button.GetComponent<SpriteRenderer>().enabled);
		Engine.Run(0.2f);
		Assert.True(button.GetComponent<SpriteRenderer>().enabled);
		Assert.True(button.GetComponent<BoxCollider>().enabled);
		ToMenu();
		Program.Step("click achievementsBtn");
		Assert.Equal(1, Social.Active.achievementsUIShown);

		Scenes.Reset();
		// A refused sign-in, or a sign-in without descriptions, leaves no findable achievements
		// button after 0.5 s.
		Social.Active.refuseSignIn = true;
		SignedInWithDescriptions();
		Build(AndroidVersion.GAMECENTER);
		Engine.Run(0.5f);
		Assert.False(Find("achievementsBtn") != null);

		Scenes.Reset();
		Build(AndroidVersion.GAMECENTER);
		Engine.Run(0.5f);
		Assert.True(Social.localUser.authenticated);
		Assert.False(Find("achievementsBtn") != null);
	}
}
