using UnityEngine;

public class HideBackButtonOnConsoles : MonoBehaviour
{
	// Use this for initialization
	void Start ()
    {
        // Hidden only on Amazon builds whose device model contains "aft", compared in lower case.
        if (GamePlay.androidversion == AndroidVersion.androidAmazon && SystemInfo.deviceModel.ToLower().Contains("aft"))			
        {
            // Deactivated once at Start, so this button never shows on those devices.
            gameObject.SetActive(false);
        }
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}


}
