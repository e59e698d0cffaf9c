/*
 * Builds a main menu hierarchy in code and reports it as one line of text. Build makes three
 * groups: a camera root that holds an anchored button bar, scenery objects with colliders, tags
 * and animations, and a manager object whose MainScreenManager fields point at the buttons. Every
 * button is made through Button, which records it in a static list. Describe reads buttons only
 * from that list, so a button added any other way never appears in its output. Build clears the
 * list first, so building again does not keep the old buttons listed.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// Builds the main menu scene's objects that the scripts look up by name and tag, with the game's
/// scripts on them as the scene holds them, and tells what a player sees of it.
/// </summary>
public static class MainMenuScene
{
	static readonly List<GameObject> buttons = new List<GameObject>();

	public static void Build()
	{
		// This is set by hand because no level load happens here. Unless the name is exactly
		// "MainMenu", Describe prints only the time and the level.
		Application.loadedLevelName = "MainMenu";
		buttons.Clear();
		GameObject cameras = Make("Cameras", null, 0f, 0f, -10f);
		cameras.AddComponent<Camera>();
		cameras.AddComponent<BoxCollider>().enabled = false;
		cameras.AddComponent<Animation>().length = 4f;
		GameObject anchor = Make("Anchor (LowerRight)", cameras, 5f, -4f, 10f);
		GameObject menuButtons = Make("MainScreen_GUI_Buttons", anchor, 0f, 0f, 0f);
		menuButtons.AddComponent<Animation>();
		// The buttons sit 2 units apart on x under the bar, at 0 through 10, and each gets a box
		// 1.5 wide. Neighbouring click areas therefore leave a gap of 0.5.
		GameObject play = Button("playBtn", menuButtons, 0f, ButtonsSelection.idOption.play, "MainMenu_Play");
		GameObject credits = Button("creditsBtn", menuButtons, 2f, ButtonsSelection.idOption.credits, "MainMenu_Credits");
		GameObject achievements = Button("achievementsBtn", menuButtons, 4f, ButtonsSelection.idOption.achievements, "MainMenu_Achievements");
		achievements.AddComponent<ButtonGoogleGame>();
		// Three buttons share the achievements option and the same label key, but only
		// achievementsBtn also gets ButtonGoogleGame.
		GameObject amazonAchievements = Button("achievementsAndroidBtn", menuButtons, 6f, ButtonsSelection.idOption.achievements, "MainMenu_Achievements");
		GameObject signIn = Button("googleSignInOutBtn", menuButtons, 8f, ButtonsSelection.idOption.signInOutGoogle, "MainMenu_SignIn");
		GameObject googleAchievements = Button("googleAchievementsBtn", menuButtons, 10f, ButtonsSelection.idOption.achievements, "MainMenu_Achievements");
		Make("arrow", menuButtons, 0f, 2f, 0f).AddComponent<SpriteRenderer>();
		// This object is active from the start. Describe reports the credits panel open whenever
		// GameObject.Find returns an object named Credits.
		Make("Credits", anchor, 0f, 4f, 0f).AddComponent<SpriteRenderer>();
		Make("AchievementsPanel", cameras, 0f, 0f, 10f).SetActive(false);

		Make("MopLogo", null, 32f, 8f, 0f).AddComponent<Animation>();
		GameObject fog = Make("darkFog1", Make("DarkFogs", null, 0f, 0f, 0f), 0f, 5f, 0f);
		fog.AddComponent<SpriteRenderer>();
		fog.AddComponent<Animation>();
		GameObject mop = Make("mopSprite", null, -3f, 4f, 0f);
		mop.AddComponent<tk2dSprite>();
		mop.AddComponent<tk2dSpriteAnimator>();
		mop.AddComponent<CircleCollider2D>();
		GameObject enemy = Make("enemySprite", null, 0f, 0f, 0f);
		enemy.AddComponent<tk2dSpriteAnimator>();
		enemy.AddComponent<CircleCollider2D>();
		enemy.AddComponent<enemyCrushed>();
		GameObject bridge = Make("Bridge", null, 1.5f, 0f, 0f);
		bridge.AddComponent<Collider2D>();
		bridge.tag = "Bridge";
		GameObject tower = Make("Tower", null, 2.25f, 0f, 0f);
		tower.AddComponent<Collider2D>();
		tower.tag = "Tower";
		Make("inestablePlatform", null, 3f, 1f, 0f);
		Make("inestablePlatform2", null, 4f, 1f, 0f);
		Make("FallStructures", null, 3f, 2f, 0f).AddComponent<Rigidbody2D>();

		GameObject manager = Make("MainScreenManager", null, 0f, 0f, 0f);
		manager.AddComponent<Localization>();
		manager.AddComponent<GameControl>();
		manager.AddComponent<GameCenter>();
		manager.AddComponent<LogoAnimation>();
		// These fields are set before any Engine.Frame runs, and Start runs only inside a frame,
		// so MainScreenManager's Start already sees every button.
		MainScreenManager menu = manager.AddComponent<MainScreenManager>();
		menu.play = play;
		menu.credits = credits;
		menu.achievementsButton = achievements;
		menu.achievementsAndroidBtn = amazonAchievements;
		menu.GoogleSignInOutBtn = signIn;
		menu.GoogleAchievements = googleAchievements;
		menu.spButtonsCredits = new Sprite[] { new Sprite { name = "creditsBtn" }, new Sprite { name = "creditsBackBtn" } };
	}

	/// <summary>
	/// One line: the level loaded, then in the menu the buttons shown (the selected one in brackets,
	/// a faded one with its alpha) and the credits panel when it is open.
	/// </summary>
	public static string Describe()
	{
		// Time.time counts frames of 0.02 s, so after 50 frames the line starts with "[1.00 s]".
		string line = string.Format("[{0:0.00} s] level {1}", Time.time, Application.loadedLevelName);
		if (Application.loadedLevelName != "MainMenu")
		{
			return line;
		}
		if (LogoAnimation.isIntro)
		{
			return line + " | intro playing";
		}
		List<string> shown = new List<string>();
		// showButtonsMain is one shared flag. While it is false, every button is left out and the
		// line says "none".
		foreach (GameObject button in buttons.Where(b => b && b.activeInHierarchy && b.GetComponent<SpriteRenderer>().enabled && LogoAnimation.showButtonsMain))
		{
			Material material = button.GetComponent<SpriteRenderer>().material;
			// This takes the first tk2dTextMesh under the button. For buttons made by Button, that
			// is the label child, whose text starts as the label key.
			string label = button.GetComponentsInChildren<tk2dTextMesh>()[0].text;
			if (material.color.a < 1f)
			{
				label += string.Format(" (alpha {0:0.0})", material.color.a);
			}
			// A red of 0 puts the label in brackets. With red 0 and alpha 0.5, MainMenu_Play
			// becomes "[MainMenu_Play (alpha 0.5)]".
			shown.Add(material.color.r == 0f ? "[" + label + "]" : label);
		}
		line += " | buttons: " + (shown.Count == 0 ? "none" : string.Join(", ", shown));
		GameObject credits = GameObject.Find("Credits");
		return credits != null ? line + " | credits panel open" : line;
	}

	/// <summary>
	/// The position is set after parenting, so x, y and z are relative to the parent when there is
	/// one.
	/// </summary>
	static GameObject Make(string name, GameObject parent, float x, float y, float z)
	{
		GameObject made = new GameObject(name);
		if (parent != null)
		{
			made.transform.SetParent(parent.transform);
		}
		made.transform.localPosition = new Vector3(x, y, z);
		return made;
	}

	static GameObject Button(string name, GameObject parent, float x, ButtonsSelection.idOption option, string labelKey)
	{
		GameObject button = Make(name, parent, x, 0f, 0f);
		button.AddComponent<SpriteRenderer>();
		button.AddComponent<BoxCollider>().size = new Vector2(1.5f, 1f);
		button.AddComponent<ButtonsSelection>().option = option;
		GameObject label = Make(name + "Label", button, 0f, 0f, 0f);
		label.tag = "LocalizableText";
		label.AddComponent<tk2dTextMesh>().text = labelKey;
		buttons.Add(button);
		return button;
	}
}
