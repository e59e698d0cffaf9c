/*
 * Toggles game music on tap, keeping the button sprite in step with the shared GameAudio mute flag
 * read at Start.
 */
using UnityEngine;

public class MusicButtonScriptBoss : MonoBehaviour {
	private tk2dSprite sprite;
	// Use this for initialization
	void Start () {
		sprite=this.transform.GetComponent<tk2dSprite>();
		if (GameAudio.isMusicMute) {
			sprite.SetSprite ("musicOffBtn");
		} else {
			sprite.SetSprite("musicOnBtn");
		}
	}
	
	// Update is called once per frame
	void Update () {
	}

	void OnMouseDown()
	{
		// Unmuting also restarts the game track and muting stops it; the click plays after either
		// branch.
		if (GameAudio.isMusicMute) {
			sprite.SetSprite ("musicOnBtn");
			GameAudio.MusicMute (false);
			GameAudio.MusicPlay (GameAudio.GameMusicName);
		} else {
			sprite.SetSprite ("musicOffBtn");
			GameAudio.MusicMute (true);
			GameAudio.MusicStop ();
		}
		GameAudio.SFXPlay (GameAudio.SfxContinue, false);
	}
}
