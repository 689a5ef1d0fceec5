using UnityEngine;

/// <summary>
/// An enemy soldier of the missions; counter_enemies counts the ones shot in the mission.
/// </summary>
public class enemy_AI : MonoBehaviour
{
	public static int counter_enemies;
}
