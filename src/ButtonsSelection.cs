using UnityEngine;

//Controls the options buttons on the Main Menu

public class ButtonsSelection : MonoBehaviour
{
	//When changing order logic on SceneManageText must be changed as well
	public enum idOption
	{
		play,
		credits,
		skip,
		achievements,
		signInOutGoogle
	}
	
	public idOption option;
}
