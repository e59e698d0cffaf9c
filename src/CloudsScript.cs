/*
 * Sweeps a group of cloud sprites leftward at 15 units per second. When enterMode is set, Start
 * hides the clouds at x 40. ShowClouds later enables them and sweeps them to x -20, where DoAction
 * picks the next scene from the current level's name. When enterMode is not set, the clouds start
 * mirrored at x 20 and sweep to x -40 at once. HideClouds restarts that sweep.
 */
using UnityEngine;

//Controls the Clouds during transition to End Game

public class CloudsScript : MonoBehaviour
{
	void Start ()
	{
		// ShowClouds iterates this array, so it needs Start to have run first.
		clouds = GetComponentsInChildren<SpriteRenderer>();
		
		//Configure initial position
		if(enterMode)
		{
			transform.localPosition = new Vector3(40f, 1f, 10f);
			transform.localScale = new Vector3(3f,3f,1f);
			
			foreach(SpriteRenderer rend in clouds)
			{
				rend.enabled = false;
			}
			showClouds = false;
		}
		else
		{
			transform.localPosition = new Vector3(20f, -2f, 10f);
			// The negative x scale mirrors the clouds horizontally.
			transform.localScale = new Vector3(-3f,3f,1f);
			hideClouds = true;
		}

	}
	
	void Update ()
	{
		//Perform the actions
		if(showClouds)
		{
			// From x 40 to -20 is 60 units, so at 15 units per second the sweep lasts about 4
			// seconds before the scene changes.
			transform.localPosition = Vector3.MoveTowards(transform.localPosition, new Vector3(-20,transform.localPosition.y,transform.localPosition.z), 15*Time.deltaTime);
			if(transform.localPosition.x <= -20)
			{
				showClouds = false;
				DoAction();
			}
		}
		
		if(hideClouds)
		{
			// This sweep also covers 60 units, from 20 to -40, but the renderers stay enabled at
			// the end.
			transform.localPosition = Vector3.MoveTowards(transform.localPosition, new Vector3(-40,transform.localPosition.y,transform.localPosition.z), 15*Time.deltaTime);
			if(transform.localPosition.x <= -40)
			{
				hideClouds = false;
			}
		}
	}
	
	//Shows clouds to transit translucence effect
	void ShowClouds()
	{
		transform.localPosition = new Vector3(40f, 1f, 10f);
		transform.localScale = new Vector3(3f,3f,1f);
		foreach(SpriteRenderer rend in clouds)
		{
			rend.enabled = true;
		}
		showClouds = true;
	}
	
	//Hides clouds to reestablish translucence effect
	void HideClouds()
	{
		transform.localPosition = new Vector3(20f, -2f, 10f);
		transform.localScale = new Vector3(-3f,3f,1f);
		
		hideClouds = true;
	}
	
	void DoAction()
	{
		// Only these two level names lead anywhere. In any other scene the sweep ends without
		// loading anything.
		if(Application.loadedLevelName == "Level_5_10_1 R")
		{
			Application.LoadLevel("Level_5_10_2 R");
		}
		else
		{
		
			if(Application.loadedLevelName == "Level_5_10_3 R")
			{
				// Android builds load a separate variant of the final scene.
				if(Application.platform == RuntimePlatform.Android)
				{
					Application.LoadLevel("Level_5_10_4 Android R");
				}
				else
				{
					Application.LoadLevel("Level_5_10_4 R");
				}
			}
		}
	}
	
	private SpriteRenderer[] clouds;
	private bool showClouds;
	private bool hideClouds;
	
	//Is used to know if it's showing itself or just setting everything to start hiding
    public bool enterMode=true;
}
