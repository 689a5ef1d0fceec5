using UnityEngine;

/// <summary>
/// The main menu; playerlevel and energylevel are the player's level and energy, stored as playerlevelpref and playerenergypref.
/// </summary>
public class Menu_control_script_buttons : MonoBehaviour
{
	public static float playerlevel, energylevel;
}
