using UnityEngine;

/// <summary>
/// An enemy's head; printheadshotbool is set when a shot hits it, until the head shot mark is cleared.
/// </summary>
public class Hit_Head : MonoBehaviour
{
	public static bool printheadshotbool;
}
