/*
 * A static status shared by all scripts; it starts as isNotPlaying, the first value.
 */
using UnityEngine;

public enum MissionStatus
{
	isNotPlaying,
	isPlaying,
	isPaused,
	isFinished,
	isFailed,
	isRestarted
}

public class MissionManagerScript : MonoBehaviour
{
	public static MissionStatus missionStatus;
}
