using UnityEngine;

public class SplashScene : MonoBehaviour
{
	/// <summary>
	/// The chosen language file; null until one is chosen.
	/// </summary>
	public static TextAsset language;
}
