/*
 * Plays a fade-in, upward pan and fade-out for a sprite at the start of the zone, then loads a
 * fixed level. Update advances three flags in turn. Brightening at 0.02 per frame sets
 * moveNarrative. The sprite then rises toward y 8 at 1 unit per second, roars once past y 3 and
 * sets hideImage past y 7. Submit or a click starts the fade-out at once.
 */
using UnityEngine;

//Controls the background image that appears at the begining of Zone-6

public class BossIntroScript : MonoBehaviour
{
	void Start ()
	{
		GameAudio.MusicPlay(GameAudio.MainMenuMusicName);
		
		this.GetComponent<SpriteRenderer>().color = Color.black;
		
		showImage = true;

	}
	
	// Update is called once per frame
	void Update ()
	{
		if(GameControl.isButtonDown("Submit"))
		{
			OnMouseDown();
		}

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
			this.transform.localPosition = Vector3.MoveTowards(this.transform.localPosition, new Vector3(this.transform.localPosition.x, 8f ,this.transform.localPosition.z), 1*Time.deltaTime);
			
			// playedSound keeps the roar to one play, because y stays above 3 on every later
			// frame.
			if(this.transform.localPosition.y>3f && !playedSound)
			{
				playedSound = true;
				GameAudio.SFXPlay(GameAudio.SfxBossWakeRoar,false,.8f);
			}
			
			// The fade-out starts before the sprite reaches y 8, so it keeps moving while it
			// darkens.
			if(this.transform.localPosition.y>7f)
			{
				hideImage = true;
			}
		}
			
		if(hideImage)
		{		
			this.GetComponent<SpriteRenderer>().color=new Color(brightness-0.02f,brightness-0.02f,brightness-0.02f);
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
		// The position is left as it is, so the fade-out starts from whatever brightness and
		// height the sprite has.
		hideImage = true;
	}
	
	void DoAction()
	{
		// The music is switched before the scene loads.
		GameAudio.MusicPlay(GameAudio.Zone5MusicName);
		Application.LoadLevel("Level_5_10_3 R");
	}
	
	private bool showImage;
	private bool moveNarrative;
	private bool playedSound;
	private bool hideImage;
}
