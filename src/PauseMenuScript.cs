using UnityEngine;

/// <summary>
/// The pause menu (tagged PauseMenu).
/// </summary>
public class PauseMenuScript : MonoBehaviour
{
	void PauseGame()
	{
		MissionManagerScript.missionStatus = MissionStatus.isPaused;
	}
	
	void BackToLevels()
	{
		SceneChangeManager.LoadLevelsScene();
	}
}
