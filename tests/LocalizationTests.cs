/*
 * Checks that `Localization` replaces the keys on active text meshes tagged as localizable with
 * English text when the scene starts, and how a chosen language file is parsed.
 */
using UnityEngine;
using Xunit;

public class LocalizationTests
{
	public LocalizationTests()
	{
		Scenes.Reset();
	}

	static tk2dTextMesh Text(string text, bool active = true)
	{
		GameObject label = Scenes.Make("Label", typeof(tk2dTextMesh));
		label.tag = "LocalizableText";
		label.SetActive(active);
		tk2dTextMesh mesh = label.GetComponent<tk2dTextMesh>();
		mesh.text = text;
		return mesh;
	}

	[Fact]
	public void SceneStartTranslatesActiveTaggedTextsFromEnglish()
	{
		tk2dTextMesh play = Text("mainmenu_PLAY");
		tk2dTextMesh other = Text("Not a key");
		// Inactive labels are left untranslated. Keys match without regard to case, and an unknown
		// key stays as written and is logged.
		tk2dTextMesh hidden = Text("MainMenu_Credits", false);
		Scenes.Make("Manager", typeof(Localization));
		Engine.Frame();
		Assert.Equal("Play", play.text);
		Assert.Equal("Not a key", other.text);
		Assert.Equal("MainMenu_Credits", hidden.text);
		Assert.Contains("Couldn't find key 'Not a key'", Scenes.log.ToString());

		Scenes.Reset();
		tk2dTextMesh tutorial = Text("MainMenu_SignIn");
		Scenes.Make("Tutorial", typeof(TutorialLocalizationScript));
		Engine.Frame();
		Assert.Equal("Sign in", tutorial.text);
	}

	[Fact]
	public void AChosenLanguageIsReadLineByLineTheLaterKeyWinning()
	{
		SplashScene.language = new TextAsset("MainMenu_Play = Jugar\nno separator here\n\nMAINMENU_PLAY = Juega\nMainMenu_Credits = a = b");
		Assert.Equal("Juega", Localization.GetText("mainmenu_play"));
		Assert.Equal("a", Localization.GetText("MainMenu_Credits"));
		Assert.Equal("", Localization.GetText("MainMenu_SignIn"));
		string log = Scenes.log.ToString();
		Assert.Contains("on line 2.", log);
		Assert.Contains("on line 3.", log);
		Assert.DoesNotContain("on line 4.", log);
		Assert.Contains("Duplicate key 'MAINMENU_PLAY'", log);
	}
}
