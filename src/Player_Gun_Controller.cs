using UnityEngine;

/// <summary>
/// The player's gun; headtextbool and bodytextbool are set while its shot hits a head or a body.
/// </summary>
public class Player_Gun_Controller : MonoBehaviour
{
	public static bool headtextbool, bodytextbool;
}
