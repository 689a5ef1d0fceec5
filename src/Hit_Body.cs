using UnityEngine;

/// <summary>
/// An enemy's body; printbodyshotbool is set when a shot hits it, until the body shot mark is cleared.
/// </summary>
public class Hit_Body : MonoBehaviour
{
	public static bool printbodyshotbool;
}
