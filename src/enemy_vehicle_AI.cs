using UnityEngine;

/// <summary>
/// An enemy vehicle of mission 2; counter_vehicles counts the ones destroyed in the mission.
/// </summary>
public class enemy_vehicle_AI : MonoBehaviour
{
	public static int counter_vehicles;
}
