/*
 * Requests the scene named Levels through Application.LoadLevel.
 */
using UnityEngine;

public class SceneChangeManager : MonoBehaviour
{
	public static void LoadLevelsScene()
	{
		Application.LoadLevel("Levels");
	}
}
