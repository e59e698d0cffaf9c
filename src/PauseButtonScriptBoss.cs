/*
 * Shows the pause button only during play; a tap tells the tagged pause menu to pause the game.
 */
using UnityEngine;

public class PauseButtonScriptBoss : MonoBehaviour {
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// Checked every frame, so the button hides as soon as the status changes.
		if (MissionManagerScript.missionStatus == MissionStatus.isPlaying) {
			this.GetComponent<Renderer> ().enabled = true;
			this.GetComponent<Collider2D> ().enabled = true;
		} else {
			this.GetComponent<Renderer> ().enabled = false;
			this.GetComponent<Collider2D> ().enabled = false;
		}
	}
	
	void OnMouseDown()
	{
		GameObject.FindGameObjectWithTag ("PauseMenu").SendMessage ("PauseGame");
	}
}
