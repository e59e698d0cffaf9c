using UnityEngine;
using Xunit;

public class MainMenuTests
{
	public MainMenuTests()
	{
		Scenes.Reset();
		MainMenuScene.Build();
	}

	static GameObject Find(string name)
	{
		return GameObject.Find(name);
	}

	[Fact]
	public void IntroPlaysByItselfToTheMenu()
	{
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
		Engine.Frame();
		Engine.Frame();
		Animation pan = Find("Cameras").GetComponent<Animation>();
		Assert.True(pan.isPlaying);
		Assert.Null(Find("MopLogo"));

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
		Engine.Run(0.2f);
		Assert.True(menuButtons.isPlaying);
		Assert.True(LogoAnimation.showButtonsMain);
		Transform play = Find("playBtn").transform;
		Scenes.Until(() => play.localScale.x > 0f && play.localScale.x < 0.24f, 1f);
	}
}
