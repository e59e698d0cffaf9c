/*
 * Runs the achievement logic through single frames and timed runs of the engine loop, then checks
 * three outcomes: which achievement numbers were unlocked, read back from the shared log's "Unlock
 * Achievement: N" lines; the PlayerPrefs counters the logic keeps; and the progress sent to the
 * Google or Amazon service. Level builds the objects the trophy script looks up and runs one frame
 * before any test step. Mission and FailOn then drive mission endings one transition at a time.
 */
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SocialPlatforms;
using Xunit;

public class AchievementTests
{
	MopScript mop;
	HealthBarScript health;
	ObjectiveScript objective;

	/// <summary>
	/// xUnit builds a new instance for each test, so every test starts after Scenes.Reset; tests
	/// that build a second level call it again themselves.
	/// </summary>
	public AchievementTests()
	{
		Scenes.Reset();
	}

	// A level scene with just what TrophySystem looks up.
	void Level(AndroidVersion build)
	{
		GamePlay.androidversion = build;
		MissionManagerScript.missionStatus = MissionStatus.isPlaying;
		objective = Scenes.Make("MissionManager", typeof(ObjectiveScript)).GetComponent<ObjectiveScript>();
		mop = Scenes.Make("Mop", typeof(MopScript), typeof(Collider2D)).GetComponent<MopScript>();
		GameObject healthBar = Scenes.Make("HealthBar", typeof(HealthBarScript));
		healthBar.tag = "HealthBar";
		health = healthBar.GetComponent<HealthBarScript>();
		Scenes.Make("FinalMenu", typeof(FinalMenuScript)).tag = "FinalMenu";
		Scenes.Make("Trophies", typeof(TrophySystem));
		Engine.Frame();
	}

	static int[] Awarded()
	{
		// Numbers come back in unlock order and a repeated award appears twice, as 13 does in the
		// CheckZones test.
		return Regex.Matches(Scenes.log.ToString(), @"Unlock Achievement: (\d+)").Select(m => int.Parse(m.Groups[1].Value)).ToArray();
	}

	void Mission(MissionStatus status)
	{
		// The status is held for exactly one frame and then set back to playing for one frame, so
		// each call is one mission ending, and calling it again with the same status counts again.
		MissionManagerScript.missionStatus = status;
		Engine.Frame();
		MissionManagerScript.missionStatus = MissionStatus.isPlaying;
		Engine.Frame();
	}

	// The mop touches a collider of that name, then the mission fails.
	void FailOn(string colliderName)
	{
		// The collider lives for one frame and is destroyed before the failure, so each FailOn
		// names a single cause.
		GameObject floor = Scenes.Make(colliderName, typeof(Collider2D));
		Engine.Frame();
		Object.Destroy(floor);
		Mission(MissionStatus.isFailed);
	}

	[Fact]
	public void TenUnbrokenSecondsClimbingAwardThree()
	{
		Level(AndroidVersion.AndroidJoystick);
		mop.mopStatus = MopStatus.isClimbing;
		// Climbing for 5 s and then wall-jumping for 4.9 s makes 9.9 s with no award; 0.2 s more
		// passes 10 s and awards 3, so wall jumps continue the climbing stretch.
		Engine.Run(5f);
		mop.mopStatus = MopStatus.isJumpingWall;
		Engine.Run(4.9f);
		Assert.Empty(Awarded());
		Engine.Run(0.2f);
		Assert.Equal(new[] { 3 }, Awarded());

		Scenes.Reset();
		Level(AndroidVersion.AndroidJoystick);
		mop.mopStatus = MopStatus.isClimbing;
		Engine.Run(9f);
		// A single idle frame breaks the stretch: 9 s + 9 s gives nothing, and only 10.1 s after
		// the break awards 3.
		mop.mopStatus = MopStatus.isIdle;
		Engine.Frame();
		mop.mopStatus = MopStatus.isClimbing;
		Engine.Run(9f);
		Assert.Empty(Awarded());
		Engine.Run(1.1f);
		Assert.Equal(new[] { 3 }, Awarded());
	}

	[Fact]
	public void FifthCrashInASceneAwardsTwo()
	{
		Level(AndroidVersion.AndroidJoystick);
		// Each crash lasts 0.5 s yet counts once, so the count rises per entry into crashing, and
		// the fifth entry awards 2 within its first frame.
		for (int i = 0; i < 4; i++)
		{
			mop.mopStatus = MopStatus.isCrashing;
			Engine.Run(0.5f);
			mop.mopStatus = MopStatus.isIdle;
			Engine.Frame();
		}
		Assert.Empty(Awarded());
		mop.mopStatus = MopStatus.isCrashing;
		Engine.Frame();
		Assert.Equal(new[] { 2 }, Awarded());
	}

	[Fact]
	public void FailuresAreCountedPerMissionAndShowAnAd()
	{
		Level(AndroidVersion.AndroidJoystick);
		// The counter starts at 8: one failure makes 9 within 0.9 s, the ad appears between 0.9
		// and 1.1 s, and the tenth failure awards 1, while mission 2's counter stays 0.
		PlayerPrefs.SetInt("T001Z1M1F", 8);
		MissionManagerScript.missionStatus = MissionStatus.isFailed;
		Engine.Run(0.9f);
		Assert.Equal(9, PlayerPrefs.GetInt("T001Z1M1F"));
		Assert.Equal(0, Advertisement.shown);
		Engine.Run(0.2f);
		Assert.Equal(1, Advertisement.shown);
		Assert.Empty(Awarded());
		Mission(MissionStatus.isPlaying);
		Mission(MissionStatus.isFailed);
		Assert.Equal(new[] { 1 }, Awarded());
		Assert.Equal(0, PlayerPrefs.GetInt("T001Z1M2F"));
	}

	[Fact]
	public void FailuresOnDieFloorAndMineCountTowardTheirTrophies()
	{
		// Both counters start one short of ten: T007P at 8 needs two DieFloor failures, and
		// T010Z1M1B at 9 needs one Mine failure.
		PlayerPrefs.SetInt("T007P", 8);
		PlayerPrefs.SetInt("T010Z1M1B", 9);
		Level(AndroidVersion.AndroidJoystick);
		FailOn("DieFloor");
		FailOn("Floor");
		// The plain Floor failure raised the mission's failure counter to 2 but left T007P at 9.
		Assert.Equal(9, PlayerPrefs.GetInt("T007P"));
		Assert.Equal(2, PlayerPrefs.GetInt("T001Z1M1F"));
		Assert.Empty(Awarded());
		FailOn("Mine");
		Assert.Equal(new[] { 10 }, Awarded());

		// On mission 2 the mine counter T010Z1M2B starts from 0, so it is kept per mission, while
		// T007P carries over and its tenth DieFloor failure awards 7.
		Application.LoadLevel("Level");
		Engine.Frame();
		GlobalVariables.Mission = 2;
		Level(AndroidVersion.AndroidJoystick);
		FailOn("Mine");
		Assert.Equal(1, PlayerPrefs.GetInt("T010Z1M2B"));
		FailOn("DieFloor");
		Assert.Equal(new[] { 10, 7 }, Awarded());
	}

	[Fact]
	public void FinishesCountPerMissionAndFullBatteryAtExactlyTwenty()
	{
		Level(AndroidVersion.AndroidJoystick);
		// Ten finishes of one mission award 6, and each finish with the default lives also adds to
		// T009, which reaches 9 after nine finishes.
		PlayerPrefs.SetInt("T006Z1M1R", 0);
		for (int i = 0; i < 9; i++)
		{
			Mission(MissionStatus.isFinished);
		}
		Assert.Equal(9, PlayerPrefs.GetInt("T006Z1M1R"));
		Assert.Equal(9, PlayerPrefs.GetInt("T009"));
		Assert.Empty(Awarded());
		Mission(MissionStatus.isFinished);
		Assert.Equal(new[] { 6 }, Awarded());

		Scenes.Reset();
		PlayerPrefs.SetInt("T009", 19);
		Level(AndroidVersion.AndroidJoystick);
		// From 19, a finish with 2 lives leaves T009 alone, one with 3 lives reaches 20 and awards
		// 9, and reaching 21 awards nothing more.
		health.mopLifes = 2;
		Mission(MissionStatus.isFinished);
		Assert.Equal(19, PlayerPrefs.GetInt("T009"));
		health.mopLifes = 3;
		Mission(MissionStatus.isFinished);
		Assert.Equal(new[] { 9 }, Awarded());
		Mission(MissionStatus.isFinished);
		Assert.Equal(21, PlayerPrefs.GetInt("T009"));
		Assert.Equal(new[] { 9 }, Awarded());
	}

	[Fact]
	public void ARestartIsCountedAndTheNewMopFound()
	{
		Level(AndroidVersion.AndroidJoystick);
		// CleanMissionTrophy awards 0 in a mission with no failure; after the restart, a second
		// call awards nothing, and in the later level a failure also stops it.
		TrophySystem.CleanMissionTrophy();
		Assert.Equal(new[] { 0 }, Awarded());
		MissionManagerScript.missionStatus = MissionStatus.isRestarted;
		Engine.Frame();
		Engine.Frame();
		// The new mop's 10.1 s of climbing awards 3, so the trophy script finds the mop again
		// after the restart.
		Object.Destroy(mop.gameObject);
		MopScript newMop = Scenes.Make("Mop", typeof(MopScript)).GetComponent<MopScript>();
		Engine.Frame();
		MissionManagerScript.missionStatus = MissionStatus.isPlaying;
		newMop.mopStatus = MopStatus.isClimbing;
		Engine.Run(10.1f);
		Assert.Equal(new[] { 0, 3 }, Awarded());
		TrophySystem.CleanMissionTrophy();
		Assert.Equal(new[] { 0, 3 }, Awarded());

		Scenes.Reset();
		Level(AndroidVersion.AndroidJoystick);
		Mission(MissionStatus.isFailed);
		TrophySystem.CleanMissionTrophy();
		Assert.DoesNotContain(0, Awarded());
	}

	[Fact]
	public void EnergyAndEnemyTrophiesAwardAtTheirThresholds()
	{
		Level(AndroidVersion.AndroidJoystick);
		// EnergyTrophy awards 4 with 3 lives and nothing with 2.
		health.mopLifes = 2;
		TrophySystem.EnergyTrophy();
		health.mopLifes = 3;
		TrophySystem.EnergyTrophy();
		Assert.Equal(new[] { 4 }, Awarded());

		// With an Eliminate objective of goal 5, a count of 5 gives nothing and 6 awards 5; with
		// the objective type set to 1, a count of 6 gives nothing.
		objective.objectiveType = ObjectiveType.Eliminate;
		objective.enemyType = EnemyType.All;
		objective.goal = 5;
		TrophySystem.EnemyTrophy(EnemyType.All, new[] { 5 });
		Assert.Equal(new[] { 4 }, Awarded());
		TrophySystem.EnemyTrophy(EnemyType.All, new[] { 6 });
		Assert.Equal(new[] { 4, 5 }, Awarded());
		objective.objectiveType = (ObjectiveType)1;
		TrophySystem.EnemyTrophy(EnemyType.All, new[] { 6 });
		Assert.Equal(new[] { 4, 5 }, Awarded());
	}

	[Fact]
	public void CheckZonesAwardsTheCurrentZoneAtFullAndLazyWithAllKeys()
	{
		// Zones 1 and 3 both have O1S set for all ten missions, yet only the current zone, 3,
		// yields 13.
		for (int m = 1; m <= 10; m++)
		{
			PlayerPrefs.SetInt("NZ1M" + m + "O1S", 1);
			PlayerPrefs.SetInt("NZ3M" + m + "O1S", 1);
		}
		GlobalVariables.Zone = 3;
		TrophySystem.CheckZones();
		Assert.Equal(new[] { 13 }, Awarded());

		for (int m = 1; m <= 10; m++)
		{
			// Zone 2 gets every K key but only two O1S keys, and zone 4 lacks its tenth key; the
			// second check adds 8 and repeats 13, since zone 3 is still complete.
			PlayerPrefs.SetInt("NZ2M" + m + "K", 1);
			PlayerPrefs.SetInt("NZ4M" + m + "K", m == 10 ? 0 : 1);
		}
		PlayerPrefs.SetInt("NZ2M1O1S", 1);
		PlayerPrefs.SetInt("NZ2M2O1S", 1);
		TrophySystem.CheckZones();
		Assert.Equal(new[] { 13, 8, 13 }, Awarded());
	}

	[Fact]
	public void GoogleBuildReportsEachAwardAtFull()
	{
		// On the Google build an award sends 100 to a single Social achievement ID and nothing to
		// the Amazon client.
		Level(AndroidVersion.GOOGLEPLAY);
		TrophySystem.CleanMissionTrophy();
		Mission(MissionStatus.isFinished);
		Assert.Equal(100, Social.Active.progress["ACHIEVEMENT_ID_CRAZY_GOOD"]);
		Assert.Single(Social.Active.progress);
		Assert.Empty(AGSAchievementsClient.progress);
		TrophySystem.awardAchievement(15);
		Assert.Equal(100, Social.Active.progress["ACHIEVEMENT_ID_MADE_IT_ALL_GREEN"]);
	}

	[Fact]
	public void AmazonBuildUpdatesProgressWhileTheServiceIsReady()
	{
		Level(AndroidVersion.AMAZON);
		// Before AGSClient.Init, failures and finishes send nothing to the Amazon client, yet a
		// direct award of 2 still sends 100.
		PlayerPrefs.SetInt("T009", 4);
		Mission(MissionStatus.isFailed);
		Mission(MissionStatus.isFinished);
		Assert.Empty(AGSAchievementsClient.progress);
		TrophySystem.awardAchievement(2);
		Assert.Equal(100f, AGSAchievementsClient.progress["ascrewloose"]);

		// Once the service is initialised it receives percentage progress; the later award of 1
		// leaves youneedanupgrade at 30, and nothing reaches Social on this build.
		AGSClient.Init(false, true, false);
		FailOn("DieFloor");
		FailOn("Mine");
		Mission(MissionStatus.isFinished);
		TrophySystem.CheckZones();
		Assert.Equal(30f, AGSAchievementsClient.progress["youneedanupgrade"]);
		Assert.Equal(10f, AGSAchievementsClient.progress["thatisnotwater"]);
		Assert.Equal(10f, AGSAchievementsClient.progress["explosionfever"]);
		Assert.Equal(20f, AGSAchievementsClient.progress["persistent"]);
		Assert.Equal(30f, AGSAchievementsClient.progress["selflove"]);
		Assert.Equal(0f, AGSAchievementsClient.progress["madeitallgreen"]);
		TrophySystem.awardAchievement(1);
		Assert.Equal(30f, AGSAchievementsClient.progress["youneedanupgrade"]);
		Assert.Empty(Social.Active.progress);
	}

	[Fact]
	public void BannerSlidesDownStaysAndShowsTheAchievementSent()
	{
		GameObject cameraInterface = Scenes.Make("CameraInterface", typeof(Camera));
		cameraInterface.transform.SetParent(new GameObject("Cameras").transform);
		GameObject parent = Scenes.Make("BannerPrefab", typeof(tk2dCameraAnchor));
		GameObject banner = Scenes.Make("Content", typeof(BannerScript));
		banner.transform.SetParent(parent.transform);
		Scenes.Make("Icon", typeof(SpriteRenderer)).transform.SetParent(banner.transform);
		Scenes.Make("TextMesh", typeof(tk2dTextMesh)).transform.SetParent(banner.transform);
		Texture2D image = new Texture2D(32, 16);
		GameCenter.achievementDescriptions = new IAchievementDescription[] { new AchievementDescription { image = image, title = "first" } };

		// During the first frame the banner's parent is renamed Banner, moved under
		// CameraInterface and anchored to its camera.
		Engine.Frame();
		Assert.Equal("Banner", parent.name);
		Assert.Same(cameraInterface.transform, parent.transform.parent);
		Assert.Same(cameraInterface.GetComponent<Camera>(), parent.GetComponent<tk2dCameraAnchor>().AnchorCamera);
		// The content starts at y 0.8, slides to about -0.58 within 1 s, stays there to at least
		// 3.5 s, and is back near 0.78 by 4.5 s.
		Assert.Equal(0.8f, banner.transform.localPosition.y, 3);
		Engine.Run(1f);
		Assert.InRange(banner.transform.localPosition.y, -0.61f, -0.55f);
		Engine.Run(2.5f);
		Assert.InRange(banner.transform.localPosition.y, -0.61f, -0.55f);
		Engine.Run(1f);
		Assert.InRange(banner.transform.localPosition.y, 0.75f, 0.81f);

		// Index 7 lies past the single description, so the icon and text stay empty; index 0 fills
		// them with that description's image and title.
		banner.SendMessage("SetInfo", 7);
		Assert.Null(banner.transform.Find("Icon").GetComponent<SpriteRenderer>().sprite);
		Assert.Equal("", banner.transform.Find("TextMesh").GetComponent<tk2dTextMesh>().text);
		banner.SendMessage("SetInfo", 0);
		Assert.Same(image, banner.transform.Find("Icon").GetComponent<SpriteRenderer>().sprite.texture);
		Assert.Equal("first", banner.transform.Find("TextMesh").GetComponent<tk2dTextMesh>().text);
	}
}
