/*
 * Keeps a mop status that is set from outside, and the name of the last collider the mop hit. That
 * name stays empty until the first 2D collision.
 */
using UnityEngine;

public enum MopStatus
{
	isIdle,
	isClimbing,
	isJumpingWall,
	isCrashing
}

public class MopScript : MonoBehaviour
{
	/// <summary>
	/// Set by the mop's movement.
	/// </summary>
	public MopStatus mopStatus;
	
	private string currentCollider = string.Empty;
	
	public MopStatus GetMopStatus()
	{
		return mopStatus;
	}
	
	public string GetCurrentCollider()
	{
		return currentCollider;
	}
	
	void OnCollisionEnter2D(Collision2D col)
	{
		currentCollider = col.collider.name;
	}
}
