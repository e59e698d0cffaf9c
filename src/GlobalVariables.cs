/*
 * Static fields hold game-wide state that persists across scene loads: zone and mission counters,
 * swipe values, a boss-scene flag, an unlock count, the current info-screen index and a level-name
 * string.
 */
using UnityEngine;

public class GlobalVariables : MonoBehaviour {

	
	public static int Zone;
	
	public static int objectivesPerMission = 1;
	
    public static int Mission;
	
    public static int missionsPerZone = 10;
	
    public static int[] currentValueSwipe = new int[5];
	
    public static int AmazonValueSwipe = 0;
	
    public static bool isBossScene = false;
	
    public static int levelsUnlocked = 10;
	
    public static string Version = "N";
	
    public static int currentInfoScreen = -1;
	
    public static MissionManagerScript missionManagerScript510;
	
    public static string loadLevelAsync = string.Empty;
}
