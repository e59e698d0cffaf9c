/*
 * Holds the mop's lives, 3 unless changed, and returns them unchanged.
 */
using UnityEngine;

public class HealthBarScript : MonoBehaviour
{
	public int mopLifes = 3;
	
	public int GetMopLifes()
	{
		return mopLifes;
	}
}
