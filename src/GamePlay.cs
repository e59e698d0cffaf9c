using UnityEngine;

/// <summary>
/// The store the game is built for. GOOGLEPLAY and AMAZON are the same builds as androidGoogle and
/// androidAmazon under the names TrophySystem reads.
/// </summary>
public enum AndroidVersion
{
	androidGoogle,
	androidAmazon,
	AndroidJoystick,
	GAMECENTER,
	GOOGLEPLAY = androidGoogle,
	AMAZON = androidAmazon
}

public class GamePlay : MonoBehaviour
{
	public static AndroidVersion androidversion = AndroidVersion.AndroidJoystick;
}
