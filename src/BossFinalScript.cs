/*
 * Plays a fade-in, pan and fade-out for a sprite, then leaves for the levels scene. Update
 * advances three flags in order: showImage brightens by 0.02 per frame until white, moveNarrative
 * slides x toward finalNarrValue at 1 unit per second, and hideImage darkens by 0.005 per frame
 * until black, then calls DoAction. Submit or a click jumps straight to the end position and
 * starts the fade-out.
 */
using UnityEngine;

//Controls the background image that appears at the end of Zone-5

public class BossFinalScript : MonoBehaviour
{
	void Start ()
	{
		GameAudio.MusicPlay(GameAudio.Zone2MusicName);
		
		this.GetComponent<SpriteRenderer>().color = Color.black;
		// This overrides the field's initial value of -25.
		finalNarrValue = -22;
		showImage = true;
	}
	
	// Update is called once per frame
	void Update()
	{

		if(GameControl.isButtonDown("Submit"))
		{
			OnMouseDown();
		}

		// The three channels are always set equal, so blue alone serves as the brightness.
		float brightness = this.GetComponent<SpriteRenderer>().color.b;
			
		if(showImage)
		{
			this.GetComponent<SpriteRenderer>().color=new Color(brightness+0.02f,brightness+0.02f,brightness+0.02f);
			if(brightness>=1)
			{	
				this.GetComponent<SpriteRenderer>().color=new Color(1f,1f,1f);
				showImage = false;
				moveNarrative = true;
			}   
		}
			
		if(moveNarrative)
	    {
			this.transform.localPosition = Vector3.MoveTowards(this.transform.localPosition, new Vector3(finalNarrValue, this.transform.localPosition.y ,this.transform.localPosition.z), 1*Time.deltaTime);

			if (this.transform.localPosition.x <= finalNarrValue)
			{
				hideImage = true;
			}

		}
			
		// If a skip lands during the fade-in, both branches run; this one comes later and uses the
		// same brightness read, so its darker colour wins each frame.
		if(hideImage)
		{
			// At 0.005 per frame, the fade-out takes about 200 frames, four times as long as the
			// fade-in.
			this.GetComponent<SpriteRenderer>().color=new Color(brightness-0.005f,brightness-0.005f,brightness-0.005f);
			if(brightness<=0)
			{
				this.GetComponent<SpriteRenderer>().color=new Color(0,0,0);
				hideImage = false;
				DoAction();
			}
		}
	}
	
	void OnMouseDown()
	{
		GameAudio.SFXPlay(GameAudio.SfxContinue,false,1f);
		this.transform.localPosition = new Vector3(finalNarrValue, this.transform.localPosition.y ,this.transform.localPosition.z);
		hideImage = true;
	}
	
	void DoAction()
	{
		GameObject.Find("Camera").GetComponent<Camera>().orthographicSize = 5;
		SceneChangeManager.LoadLevelsScene();
	}
	
	private bool showImage;
	private bool moveNarrative;
	private bool playedSound;
	private bool hideImage;
	private float finalNarrValue = -25;
}
