/*
 * Watches the mop's status and the mission status each frame, turns changes between them into
 * achievement checks, and keeps the counters behind those checks, some in fields for this scene
 * and some in PlayerPrefs across sessions. Every award goes through awardAchievement to
 * SetAndroidTrophy, which reports to Unity's Social API on the GOOGLEPLAY build or to
 * AGSAchievementsClient on the AMAZON build. On AMAZON, the counter-based trophies also send
 * partial progress through the progress methods. Start must run before the static EnergyTrophy and
 * EnemyTrophy, because it fills the static fields they read.
 */
using UnityEngine;
using System;

public class TrophySystem : MonoBehaviour
{
	
	private MopScript mop;
	/// <summary>
	/// Status seen on the previous frame. Update compares against it so that crash handling fires
	/// once per crash, on the frame the crash begins.
	/// </summary>
	private MopStatus lastMopStatus;
	private int lastMission;
	/// <summary>
	/// Previous frame's mission status, so fail, restart and finish handling each run once when
	/// that state is entered, not on every frame it lasts.
	/// </summary>
	private MissionStatus lastMissionStatus;
	/// <summary>
	/// Static so the static EnemyTrophy can read the objectives; filled in Start.
	/// </summary>
	private static ObjectiveScript[] objectives = null;
	private static HealthBarScript healthBarScript;
	/// <summary>
	/// Crashes in this scene; SetRestart clears it when it has to find the mop again.
	/// </summary>
	private int crashNum;
	/// <summary>
	/// failNum and restartNum are static, reset in Start, and read by the static
	/// CleanMissionTrophy, which awards only when the mission had neither a failure nor a restart.
	/// </summary>
	private static int failNum;
	/// <summary>
	/// bombNum, poolNum and repeatNum copy PlayerPrefs counters loaded in Start; the trophy methods
	/// increment them and write them back.
	/// </summary>
	private int bombNum;
	private int poolNum;
	private int repeatNum;
	private static int restartNum;
	
	
	void Start()
	{
		objectives = GameObject.Find ("MissionManager").GetComponents<ObjectiveScript>();
		mop = GameObject.Find("Mop").GetComponent<MopScript>();
		lastMopStatus = mop.GetMopStatus();
		healthBarScript = GameObject.FindGameObjectWithTag ("HealthBar").GetComponent<HealthBarScript> ();
		lastMissionStatus = MissionManagerScript.missionStatus;
		failNum = 0;
		restartNum = 0;
		// repeatNum and bombNum use keys built from the current zone and mission, so each mission
		// keeps its own count, while poolNum's key is shared by all missions. PlayerPrefs.GetInt
		// returns 0 for a key never saved.
		repeatNum = PlayerPrefs.GetInt("T006Z"+GlobalVariables.Zone+"M"+GlobalVariables.Mission+"R");
		poolNum = PlayerPrefs.GetInt("T007P");
		bombNum = PlayerPrefs.GetInt("T010Z"+GlobalVariables.Zone+"M"+GlobalVariables.Mission+"B");
	}
	
	void Update()
	{
		// Climbing or wall jumping schedules ClimbingTrophy 10 seconds ahead, and the IsInvoking
		// check stops it being rescheduled every frame, which would push the timer back. Any
		// status handled by the default branch cancels it, so the award needs 10 seconds of
		// unbroken climbing.
		switch(mop.GetMopStatus())
		{
			case MopStatus.isClimbing:
			case MopStatus.isJumpingWall:
			if(!IsInvoking("ClimbingTrophy"))
				Invoke("ClimbingTrophy", 10f);
			break;
			case MopStatus.isCrashing:
				if(lastMopStatus != MopStatus.isCrashing)
				{
					CrashingTrophy();
				}
			break;
			default:
				CancelInvoke("ClimbingTrophy");
			break;
		}
		lastMopStatus = mop.GetMopStatus();
		
		switch(MissionManagerScript.missionStatus)
		{
			case MissionStatus.isFailed:
				// The collider under the mop when the mission fails picks the extra trophy:
				// DieFloor feeds PoolTrophy, Mine feeds BombTrophy. Every failure also counts
				// toward FailTrophy.
				if(lastMissionStatus != MissionStatus.isFailed)
				{
					if(mop.GetCurrentCollider() == "DieFloor")
					{
						PoolTrophy();
					}
					else if(mop.GetCurrentCollider() == "Mine")
					{
					  	BombTrophy();
					}
					FailTrophy();
					// TimerAds sends ShowAds to the FinalMenu object one second after the failure.
					Invoke ("TimerAds",1f);
					
				}
			break;
			case MissionStatus.isRestarted:
				if(lastMissionStatus != MissionStatus.isRestarted)
				{
					// restartNum counts once per entry into the restarted state, but SetRestart
					// runs on every frame of it.
					restartNum++;
				}
				SetRestart();
			break;
			case MissionStatus.isFinished:
				if (lastMissionStatus != MissionStatus.isFinished)
				{
					RepeatTrophy();
					FullBatteryTrophy ();
				}
			break;
			case MissionStatus.isNotPlaying:
			break;
		}
		lastMissionStatus = MissionManagerScript.missionStatus;
	}
	
	/// <summary>
	/// The single award path: it logs the id and passes it to SetAndroidTrophy, which handles ids 0
	/// to 15. Any other id is only logged.
	/// </summary>
	public static void awardAchievement(int achievement){
		Debug.Log("Unlock Achievement: "+achievement);
		SetAndroidTrophy(achievement);
	}

	public static void CleanMissionTrophy()
	{
		if (restartNum == 0 && failNum == 0) {
			awardAchievement(0);
			//"Trabajando duro!"
			Debug.Log ("¡Trabajando duro!");
		}
	}
	
	private void FailTrophy()
	{
		failNum++;
		// Failures on this zone and mission, saved in PlayerPrefs. The award fires on the tenth
		// failure and is reported again on every later one. failNum, by contrast, counts only this
		// scene's failures.
		int counterFailed = PlayerPrefs.GetInt ("T001Z" + GlobalVariables.Zone + "M" + GlobalVariables.Mission + "F");
		counterFailed++;
		if (counterFailed > 9) {
			awardAchievement(1);
			//You need an upgrade
			Debug.Log ("¡Necesitas una actualización!");
		}

		if(GamePlay.androidversion == 
			AndroidVersion.AMAZON) 
		{
			FailTrophyProgress(counterFailed);
		}

		PlayerPrefs.SetInt ("T001Z" + GlobalVariables.Zone + "M" + GlobalVariables.Mission + "F", counterFailed);
		PlayerPrefs.Save ();
	}
	
	private void CrashingTrophy()
	{
		// Counts crash starts since the last reset in SetRestart; the fifth crash and each later
		// one award id 2.
		crashNum++;
		//OnCrashing
		if(crashNum > 4)
		{
			awardAchievement(2);
			//"A screw loose"
			Debug.Log ("¡Perdiste un tornillo!");
		}
	}
	
	/// <summary>
	/// Reached only through the 10 second Invoke from Update.
	/// </summary>
	private void ClimbingTrophy()
	{
		awardAchievement(3);
		//"Ready for everest"
		Debug.Log ("¡Listo para el Everest!");
	}
	
	/// <summary>
	/// Awards only when the health bar reports all 3 lives. healthBarScript is set in Start, so
	/// this must be called after Start.
	/// </summary>
	public static void EnergyTrophy()
	{
		if(healthBarScript.GetMopLifes() == 3)
		{
			awardAchievement(4);
			//energyTrophy
			Debug.Log ("¡Tienes una adicción!");
		}
	}
	
	/// <summary>
	/// For each Eliminate objective whose enemy type matches the killed type, or is All, reads the
	/// counter at that objective's enemy type index. It awards once the count exceeds goal, e.g.
	/// goal 10 awards at 11. An All objective reads the counter at the All index, and several
	/// matching objectives can each award in one call.
	/// </summary>
	public static void EnemyTrophy(EnemyType enemyType, int[] enemyTypeCounter)
	{
	
		int current = -1;
		for (int i = 0; i < objectives.Length; i++) 
		{
			ObjectiveScript obj = objectives[i];
			if(obj.objectiveType == ObjectiveType.Eliminate)
			{
				if(enemyType == obj.enemyType || obj.enemyType == EnemyType.All)
				{
					current = enemyTypeCounter[(int)obj.enemyType];
					if(current > obj.goal)
					{
						awardAchievement(5);
						//Psychopath
						Debug.Log ("Psicópata");
					}
				}
			}
		}
	}
	
	private void RepeatTrophy()
	{
		// Counts finishes of this zone and mission across sessions; awards from the tenth finish
		// on.
		repeatNum++;
		if(repeatNum > 9)
		{
			awardAchievement(6);
			//PersistentTrophy
			Debug.Log ("Persistente");
		}

		if(GamePlay.androidversion == 
			AndroidVersion.AMAZON) 
		{
			PersistentProgressTrophy(repeatNum);
		}

		PlayerPrefs.SetInt("T006Z"+GlobalVariables.Zone+"M"+GlobalVariables.Mission+"R", repeatNum);
		PlayerPrefs.Save();
	}
	
	private void PoolTrophy()
	{
		poolNum++;
		// Pool deaths are counted across all missions under one key; awards from the tenth on.
		if(poolNum > 9)
		{
			awardAchievement(7);
			//That's not water!
			Debug.Log ("¡Eso no es agua!");
		}
		
		if(GamePlay.androidversion == 
			AndroidVersion.AMAZON) 
		{
			PoolTrophyProgress(poolNum);
		}

		PlayerPrefs.SetInt("T007P", poolNum);
		PlayerPrefs.Save();
	}


	/// <summary>
	/// Called from GetProgressZone when every mission of a zone has its key but less than half the
	/// zone's objectives are done.
	/// </summary>
	private static void LazyTrophy() {
		awardAchievement(8);
		Debug.Log ("Eres un perezoso");
	}

	private void FullBatteryTrophy() {
		// Counts finished missions that ended with all 3 lives, across all missions. The award
		// tests equality with 20, so it fires on the finish that brings the count to 20, and again
		// on any later finish while the count stays at 20. Progress is the count as a share of 20,
		// e.g. 10 gives 50.
		int fullBatMissions = PlayerPrefs.GetInt ("T009");
		
		if(healthBarScript.GetMopLifes() == 3)
		{
			fullBatMissions++;
			PlayerPrefs.SetInt("T009", fullBatMissions);
			PlayerPrefs.Save();
		}

		if(fullBatMissions == 20)
		{
			awardAchievement(9);
			Debug.Log ("Amor propio");
		}

		if (GamePlay.androidversion == 
			AndroidVersion.AMAZON) {
			SelfLoveProgress(fullBatMissions);
		}

	}

	private void BombTrophy()
	{
		bombNum++;
		// Mine deaths on this zone and mission; awards from the tenth on.
		if(bombNum > 9)
		{
			awardAchievement(10);
			//BombRush
			Debug.Log ("¡Fiebre por los explosivos!");
			
		}

		if(GamePlay.androidversion == 
			AndroidVersion.AMAZON) 
		{
			BombTrophyProgress(bombNum);
		}
		

		PlayerPrefs.SetInt("T010Z"+GlobalVariables.Zone+"M"+GlobalVariables.Mission+"B", bombNum);
		PlayerPrefs.Save();
	}
	
	/// <summary>
	/// Zones 1 to 5 map to ids 11 to 15. Any other zone awards nothing but is still logged.
	/// </summary>
	private static void ZoneTrophy(int zone)
	{
		switch(zone)
		{
			case 1:
				awardAchievement(11);
			break;
			case 2:
				awardAchievement(12);
			break;
			case 3:
				awardAchievement(13);
			break;		
			case 4:
				awardAchievement(14);
			break;
			case 5:
				awardAchievement(15);
			break;							
		}
		Debug.Log("Zona "+zone+" 100% completada");
	}

	/// <summary>
	/// For each of zones 1 to 5, parses that zone's bundled XML and adds up saved objective flags
	/// and keys per mission, then hands the zone totals to GetProgressZone.
	/// </summary>
	public static void CheckZones()
	{
		int nMission = 1;
		int objectiveCompleted = 0; 
		int completedObjectives = 0;
		int nObjective = 1;
		int missionsCompleted = 0;
		int totalObjectives = 0;
		int zoneObjectives = 0;
		int totalCompleted = 0;
		int totalKeys = 0;


		for(int i = 1; i <= 5; ++i)
		{
			// Only element names are read from the XML, never their text.
			TextAsset txt = (TextAsset) Resources.Load("XMLData/Zone"+i+"_English");
			zoneObjectives = 0;
			totalCompleted = 0;
			
			System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
			doc.LoadXml(txt.text);
			
			System.Xml.XmlNodeList zonesList = doc.GetElementsByTagName("zone");
			foreach(System.Xml.XmlNode zoneNode in zonesList)
			{
				System.Xml.XmlNodeList missionNode = zoneNode.ChildNodes;
				foreach(System.Xml.XmlNode mission in missionNode)
				{
					//Get Mission Node for Zone
					if(mission.Name == "mission"+nMission && nMission <= GlobalVariables.missionsPerZone)
					{
						System.Xml.XmlNodeList objectiveNode = mission.ChildNodes;
						foreach(System.Xml.XmlNode objective in objectiveNode)
						{
							//Count Objectives
							if(objective.Name == "objective"+nObjective+"Desc")
							{
								// objective1Desc to objective6Desc are matched in order the same
								// way. Each match adds that objective's saved value to the
								// completed count and 1 to the total. All six cases do the same
								// work; a seventh objective is never matched.
								switch(nObjective)
								{
									case 1:
										objectiveCompleted = PlayerPrefs.GetInt(GlobalVariables.Version+"Z"+i.ToString()+"M"+nMission.ToString()+"O"+nObjective.ToString()+"S");
										completedObjectives += objectiveCompleted;
										totalObjectives++;
										nObjective++;
									break;
									case 2:
										objectiveCompleted = PlayerPrefs.GetInt(GlobalVariables.Version+"Z"+i.ToString()+"M"+nMission.ToString()+"O"+nObjective.ToString()+"S");
										completedObjectives += objectiveCompleted;
										totalObjectives++;
										nObjective++;
									break;
									case 3:
										objectiveCompleted = PlayerPrefs.GetInt(GlobalVariables.Version+"Z"+i.ToString()+"M"+nMission.ToString()+"O"+nObjective.ToString()+"S");
										completedObjectives += objectiveCompleted;
										totalObjectives++;
										nObjective++;
									break;
									case 4:
										objectiveCompleted = PlayerPrefs.GetInt(GlobalVariables.Version+"Z"+i.ToString()+"M"+nMission.ToString()+"O"+nObjective.ToString()+"S");
										completedObjectives += objectiveCompleted;
										totalObjectives++;
										nObjective++;
									break;
									case 5:
										objectiveCompleted = PlayerPrefs.GetInt(GlobalVariables.Version+"Z"+i.ToString()+"M"+nMission.ToString()+"O"+nObjective.ToString()+"S");
										completedObjectives += objectiveCompleted;
										totalObjectives++;
										nObjective++;
									break;
									case 6:
										objectiveCompleted = PlayerPrefs.GetInt(GlobalVariables.Version+"Z"+i.ToString()+"M"+nMission.ToString()+"O"+nObjective.ToString()+"S");
										completedObjectives += objectiveCompleted;
										totalObjectives++;
										nObjective++;
									break;
								}
								
							}
						}
						//Check Key
						int key = PlayerPrefs.GetInt(GlobalVariables.Version+"Z"+i.ToString()+"M"+nMission.ToString()+"K");
						// A mission's key counts only when its saved value is exactly 1.
						if(key == 1)
							totalKeys++;
						
						
						
						// A mission counts as completed at 50 percent of its objectives or more,
						// e.g. 2 of 4. GetPercentage truncates, so 1 of 3 gives 33 and does not
						// count.
						if(GetPercentage(completedObjectives, totalObjectives) >= 50)
							missionsCompleted++;
						
						// Moves on to the next expected mission name, restarts objective matching
						// at 1, and adds this mission's totals to the zone totals before clearing
						// them.
						nMission++;
						nObjective = 1;
						totalCompleted += completedObjectives;
						completedObjectives = 0;
						zoneObjectives += totalObjectives;
						totalObjectives = 0;
					}
				}
			}
			// Sent once per zone; the per-zone mission and key counters then start again from
			// zero.
			GetProgressZone(i, missionsCompleted, totalCompleted, zoneObjectives, totalKeys);
			nMission = 1;
			missionsCompleted = 0;
			totalKeys = 0;
		}
	}

	/// <summary>
	/// percentageGlobal is completed objectives times 100 divided by total objectives, truncated,
	/// e.g. 7 of 9 gives 77. The zone trophy goes only to the zone being played, while the AMAZON
	/// build gets progress for every zone. Lazy fires when all missions have their key yet fewer
	/// than half the objectives are done.
	/// </summary>
	private static void GetProgressZone(int zone, int nMissionsComp, int completedObjectives, int totalObjectives, int totalKeys){

		int percentageGlobal = completedObjectives*100 / totalObjectives;

		
		if (percentageGlobal >= 100 && zone == GlobalVariables.Zone) {
			ZoneTrophy (zone);
		}

		if(GamePlay.androidversion == 
			AndroidVersion.AMAZON) 
		{
			ProgressZones(zone, percentageGlobal);
		}

		if (totalKeys == GlobalVariables.missionsPerZone && percentageGlobal < 50) {
			LazyTrophy ();
		}
	}
	
	/// <summary>
	/// Returns 0 when there are no objectives; otherwise the percentage, truncated.
	/// </summary>
	private static int GetPercentage(int totalCompleted, int totalObjectives)
	{
		if(totalObjectives == 0)return 0;
		return totalCompleted * 100 / totalObjectives;
	}
	
	void SetRestart()
	{
		// A destroyed Unity object converts to false, so this reloads the mop and clears the crash
		// count only after the scene's mop has been replaced.
		if (mop)
			return;

		mop = GameObject.Find("Mop").GetComponent<MopScript>();
		lastMopStatus = mop.GetMopStatus();
		crashNum = 0;
	}

	/// <summary>
	/// Each case logs the achievement name and reports it complete: 100 through
	/// Social.ReportProgress on GOOGLEPLAY, ignoring the success flag, or 100 through
	/// AGSAchievementsClient on AMAZON. Ids 1, 6, 7 and 9 to 15 have no AMAZON branch here; on that
	/// build the progress methods report them.
	/// </summary>
	private static void SetAndroidTrophy(int idAchievement){

		Debug.Log ("Android Achievements");

		switch (idAchievement) {
		case 0:
			//"Trabajando duro!"
			Debug.Log ("Crazy Good");
			if(GamePlay.androidversion == 
				AndroidVersion.GOOGLEPLAY)
			{
				Social.ReportProgress ("ACHIEVEMENT_ID_CRAZY_GOOD", 100, (bool success) => {
					return;
				});
			}
			//Amazon
			else if(GamePlay.androidversion == 
				AndroidVersion.AMAZON)
			{
				AGSAchievementsClient.UpdateAchievementProgress ("crazygood", 100.0f, 0);
			}
			break;
		case 1:
			//You need an upgrade
			Debug.Log ("You Need An Upgrade");
			if(GamePlay.androidversion == 
				AndroidVersion.GOOGLEPLAY)
			{
				Social.ReportProgress ("ACHIEVEMENT_ID_YOU_NEED_AN_UPGRADE", 100, (bool success) => {
					return;
				});
			}
			break;
		case 2:
			//A screw loose
			Debug.Log ("A Screw Loose");
			if(GamePlay.androidversion == 
				AndroidVersion.GOOGLEPLAY)
			{
				Social.ReportProgress ("ACHIEVEMENT_ID_A_SCREW_LOOSE", 100, (bool success) => {
					return;
				});
			}
			else if(GamePlay.androidversion == 
				AndroidVersion.AMAZON)
			{
				AGSAchievementsClient.UpdateAchievementProgress("ascrewloose", 100.0f, 0);
			}
			break;
		case 3:
			//Ready for everest
			Debug.Log ("Ready for Everest");
			if(GamePlay.androidversion == 
				AndroidVersion.GOOGLEPLAY)
			{
				Social.ReportProgress ("ACHIEVEMENT_ID_READY_FOR_EVEREST", 100, (bool success) => {
					return;
				});
			}
			else if(GamePlay.androidversion == 
				AndroidVersion.AMAZON)
			{
				AGSAchievementsClient.UpdateAchievementProgress ("readyforeverest", 100.0f, 0);
			}
			break;
		case 4:
			//You have an addiction
			Debug.Log ("You Have an Addiction");
			if(GamePlay.androidversion == 
				AndroidVersion.GOOGLEPLAY)
			{
				Social.ReportProgress ("ACHIEVEMENT_ID_YOU_HAVE_AN_ADDICTION", 100, (bool success) => {
					return;
				});
			}
			else if(GamePlay.androidversion == 
				AndroidVersion.AMAZON)
			{
				AGSAchievementsClient.UpdateAchievementProgress("youhaveanaddiction", 100.0f, 0);
			}
			break;
		case 5:
			//Psychopath
			Debug.Log ("Psychopath");
			if(GamePlay.androidversion == 
				AndroidVersion.GOOGLEPLAY)
			{
				Social.ReportProgress ("ACHIEVEMENT_ID_PSYCHOPATH", 100, (bool success) => {
					return;
				});
			}
			else if(GamePlay.androidversion == 
				AndroidVersion.AMAZON)
			{
				AGSAchievementsClient.UpdateAchievementProgress ("psychopath", 100.0f, 0);
			}
			break;
		case 6:
			//Persistent
			Debug.Log ("Persistent");
			if(GamePlay.androidversion == 
				AndroidVersion.GOOGLEPLAY)
			{
				Social.ReportProgress ("ACHIEVEMENT_ID_PERSISTENT", 100, (bool success) => {
					return;
				});
			}
			break;
		case 7:
			//That's not water
			Debug.Log ("That is not water");
			if(GamePlay.androidversion == 
				AndroidVersion.GOOGLEPLAY)
			{
				Social.ReportProgress ("ACHIEVEMENT_ID_THAT_IS_NOT_WATER", 100, (bool success) => {
					return;
				});
			}
			break;
		case 8:
			//Lazy Machine
			Debug.Log ("Lazy Machine");
			if(GamePlay.androidversion == 
				AndroidVersion.GOOGLEPLAY)
			{
				Social.ReportProgress ("ACHIEVEMENT_ID_LAZY_MACHINE", 100, (bool success) => {
					return;
				});
			}
			else if(GamePlay.androidversion == 
				AndroidVersion.AMAZON)
			{
				AGSAchievementsClient.UpdateAchievementProgress ("lazymachine", 100.0f, 0);
			}
			break;
		case 9:
			//Self Love
			Debug.Log ("Self Love");
			if(GamePlay.androidversion == 
				AndroidVersion.GOOGLEPLAY)
			{
				Social.ReportProgress ("ACHIEVEMENT_ID_SELF_LOVE", 100, (bool success) => {
					return;
				});
			}
			break;
		case 10:
			//Explosion fever
			Debug.Log ("Explosion Fever");
			if(GamePlay.androidversion == 
				AndroidVersion.GOOGLEPLAY)
			{
				Social.ReportProgress ("ACHIEVEMENT_ID_EXPLOSION_FEVER", 100, (bool success) => {
					return;
				});
			}
			break;
		case 11:
			//More Than Clean
			Debug.Log ("More Than Clean");
			if(GamePlay.androidversion == 
				AndroidVersion.GOOGLEPLAY)
			{
				Social.ReportProgress ("ACHIEVEMENT_ID_MORE_THAN_CLEAN", 100, (bool success) => {
					return;
				});
			}
			break;
		case 12:
			//Recycling Machine
			Debug.Log ("Recycling Machine");
			if(GamePlay.androidversion == 
				AndroidVersion.GOOGLEPLAY)
			{
				Social.ReportProgress ("ACHIEVEMENT_ID_RECYCLING_MACHINE", 100, (bool success) => {
					return;
				});
			}
			break;
		case 13:
			//Super Marine
			Debug.Log ("Super Marine");
			if(GamePlay.androidversion == 
				AndroidVersion.GOOGLEPLAY)
			{
				Social.ReportProgress ("ACHIEVEMENT_ID_SUPER_MARINE", 100, (bool success) => {
					return;
				});
			}
			break;
		case 14:
			//Trash Vaccine
			Debug.Log ("Trash Vaccine");
			if(GamePlay.androidversion == 
				AndroidVersion.GOOGLEPLAY)
			{
				Social.ReportProgress ("ACHIEVEMENT_ID_TRASH_VACCINE", 100, (bool success) => {
					return;
				});
			}
			break;
		case 15:
			//Made It All Green
			Debug.Log ("Made It All Green");
			if(GamePlay.androidversion == 
				AndroidVersion.GOOGLEPLAY)
			{
				Social.ReportProgress ("ACHIEVEMENT_ID_MADE_IT_ALL_GREEN", 100, (bool success) => {
					return;
				});
			}
			break;
		}
	}

	/// <summary>
	/// Maps zones 1 to 5 to their AMAZON achievement ids and sends the zone percentage. Nothing is
	/// sent while AGSClient does not report the service ready, and the update is not retried.
	/// </summary>
	private static void ProgressZones(int zone, float percentage){
		string currentAchivementIdZone = string.Empty;
		switch (zone) {
		case 1:
			//More Than Clean
			Debug.Log ("More Than Clean");
			currentAchivementIdZone = "morethanclean";
			break;
		case 2:
			//Recycling Machine
			Debug.Log ("Recycling Machine");
			currentAchivementIdZone = "recyclingmachine";
			break;
		case 3:
			//Super Marine
			Debug.Log ("Super Marine");
			currentAchivementIdZone = "supermarine";
			break;
		case 4:
			//Trash Vaccine
			Debug.Log ("Trash Vaccine");
			currentAchivementIdZone = "trashvaccine";
			break;
		case 5:
			//Made It All Green
			Debug.Log ("Made It All Green");
			currentAchivementIdZone = "madeitallgreen";
			break;
		}


		if(AGSClient.IsServiceReady()){
			AGSAchievementsClient.UpdateAchievementProgress(currentAchivementIdZone, percentage, 0);
		}
	}

	private void PersistentProgressTrophy(int countRepeatMission)
	{
		// Ten repeats make 100 percent, e.g. 4 gives 40. The value is not capped, so 12 gives 120.
		int percentage = countRepeatMission * 100 / 10;
		if(AGSClient.IsServiceReady()){
			AGSAchievementsClient.UpdateAchievementProgress("persistent", percentage, 0);
		}
	}

	private void SelfLoveProgress(int fullBatMissions){
		int percentProgress = fullBatMissions * 100 / 20;
		if(AGSClient.IsServiceReady()){
			AGSAchievementsClient.UpdateAchievementProgress("selflove", percentProgress, 0);
		}
	}


	private void BombTrophyProgress(int bombs){
		// Same scale as the other counters out of ten, e.g. 10 mine deaths give 100.
		int percentProgress = bombs * 100 / 10;
		if(AGSClient.IsServiceReady()){
			AGSAchievementsClient.UpdateAchievementProgress("explosionfever", percentProgress, 0);
		}
	}


	private void FailTrophyProgress(int countFailNum){
		// For example, 7 failures give 70.
		int percentage = countFailNum * 100 / 10;
		if(AGSClient.IsServiceReady()){
			AGSAchievementsClient.UpdateAchievementProgress("youneedanupgrade", percentage, 0);
		}
		
	}

	private void PoolTrophyProgress(int countPool){
		// For example, 3 pool deaths give 30.
		int percentage = countPool * 100 / 10;
		if(AGSClient.IsServiceReady()){
			AGSAchievementsClient.UpdateAchievementProgress("thatisnotwater", percentage, 0);
		}
		
	}
	
	/// <summary>
	/// Called by the Invoke scheduled when a mission fails; it calls ShowAds on the object tagged
	/// FinalMenu.
	/// </summary>
	void TimerAds()
	{
		GameObject.FindGameObjectWithTag("FinalMenu").SendMessage("ShowAds");
	}
}
