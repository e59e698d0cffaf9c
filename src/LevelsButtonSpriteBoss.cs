/*
 * Plays a click sound on tap, then asks whichever menu is open, pause or final, to go back to
 * levels.
 */
using UnityEngine;

public class LevelsButtonSpriteBoss : MonoBehaviour {
	void Start () {
		//do nothing at the moment
	}
	
	void OnMouseDown()
	{
		GameAudio.SFXPlay (GameAudio.SfxContinue, false);
		// Other statuses only play the sound.
		if (MissionManagerScript.missionStatus == MissionStatus.isPaused) 
		{
			GameObject.FindGameObjectWithTag ("PauseMenu").SendMessage ("BackToLevels");
		} else if (MissionManagerScript.missionStatus == MissionStatus.isFinished) 
		{
			GameObject.FindGameObjectWithTag ("FinalMenu").SendMessage ("BackToLevels");
		}
		
	}
}
