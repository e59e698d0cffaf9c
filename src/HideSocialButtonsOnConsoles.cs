using UnityEngine;

/// <summary>
/// Holds scene references to the two social buttons; nothing here changes them.
/// </summary>
public class HideSocialButtonsOnConsoles : MonoBehaviour
{

	public GameObject fbButton;
	public GameObject twitterButton;
	
	// Use this for initialization
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}
}
