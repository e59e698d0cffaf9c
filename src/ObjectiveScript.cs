/*
 * A data holder for an objective: its type, its enemy type and an integer goal.
 */
using UnityEngine;

public enum ObjectiveType
{
	Eliminate
}

public enum EnemyType
{
	All
}

public class ObjectiveScript : MonoBehaviour
{
	public ObjectiveType objectiveType;
	public EnemyType enemyType;
	public int goal;
}
