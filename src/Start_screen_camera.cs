using UnityEngine;

/// <summary>
/// The start screen's camera; Main_Menu_Button enables it on the way back to the menu.
/// </summary>
public class Start_screen_camera : MonoBehaviour
{
}
