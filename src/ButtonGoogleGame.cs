/*
 * Shows an achievements button only while the local user is authenticated. Start hides every child
 * sprite and the collider. After 0.1 s, the button is checked every second, but only if
 * GamePlay.androidversion is GAMECENTER. Otherwise it stays hidden and ignores clicks.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;
using System.Collections;

public class ButtonGoogleGame : MonoBehaviour
{
	private Component[] SpRendererGoogle;
	private bool buttonEnabled;

	void Start()
	{
		SpRendererGoogle = GetComponentsInChildren<SpriteRenderer>();
		SetVisibilityAndroidBtn(false);
		StartCoroutine(getVisibilityButton());
	}
	
	//Replace the default button functionality to show achievements view
	void OnMouseDown()
	{
		if(buttonEnabled && Social.localUser.authenticated)
		{
			Social.ShowAchievementsUI();
		}
	}
	
	IEnumerator getVisibilityButton()
	{
		yield return new WaitForSeconds(0.1f);
		if(GamePlay.androidversion == AndroidVersion.GAMECENTER)
		{
			// The first check comes after 0.01 s and then repeats every second. Nothing here stops
			// it.
			InvokeRepeating("CheckVisibility",0.01f,1f);
		}
	}
	
	void CheckVisibility()
	{
		if(Social.localUser.authenticated)
		{
			SetVisibilityAndroidBtn(true);
			buttonEnabled = true;
		}
		else
		{
			SetVisibilityAndroidBtn(false);
			buttonEnabled = false;
		}
	}
	
	void SetVisibilityAndroidBtn(bool isEnabled)
	{
		foreach(SpriteRenderer rend in SpRendererGoogle)
		{
			rend.enabled = isEnabled;
		}
		// The collider is taken from the first renderer found. If there are no renderers, the
		// indexing throws.
		SpRendererGoogle[0].GetComponent<BoxCollider>().enabled = isEnabled;
	}
}
