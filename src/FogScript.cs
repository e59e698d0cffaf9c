using UnityEngine;

public class FogScript : MonoBehaviour {

	private AudioSource audioSource ;
	
	// Use this for initialization
	void Start () {
		audioSource = GetComponent<AudioSource>();
	}
	
	// Update is called once per frame
	void Update () {
        // Checked every frame, so a change to the mute setting applies at once.
        if (GameAudio.isSFXMute)
        {
            // Mute SFX sound
            audioSource.mute = true;
        }
        else
        {
            // UnMute SFX sound
            audioSource.mute = false;
        }

		// Statuses other than paused or playing leave the sound as it is.
		switch (MissionManagerScript.missionStatus){
		case MissionStatus.isPaused:
			if(audioSource.isPlaying) audioSource.Pause();
			break;
		case MissionStatus.isPlaying:
			audioSource.UnPause();
			break;
		}


	}
}
