using UnityEngine;
using UnityEngine.Advertisements;

/// <summary>
/// The menu shown when a mission ends (tagged FinalMenu).
/// </summary>
public class FinalMenuScript : MonoBehaviour
{
	void ShowAds()
	{
		Advertisement.Show();
	}
	
	void BackToLevels()
	{
		SceneChangeManager.LoadLevelsScene();
	}
}
