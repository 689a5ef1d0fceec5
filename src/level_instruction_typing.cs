/*
 * Types out the Text component's starting content one character at a time. Start saves and clears
 * the text, and TypeText appends each letter with a sound, waiting one frame plus letterPause
 * seconds between letters.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class level_instruction_typing : MonoBehaviour
{
	public AudioClip typeSound1;
	
	private AudioSource audio;

	string message;
	
	Text textComp;
	
	public float letterPause = 0.2f;
	
	
	void Start ()
	{
		
		audio = GetComponent<AudioSource>();
		textComp = GetComponent<Text> ();
		
		message = textComp.text;
		
		textComp.text = string.Empty;
		
		
		StartCoroutine (TypeText());
	}
	
	IEnumerator TypeText ()
	{
		
		foreach(char letter in message.ToCharArray())
		{
			textComp.text += letter;
			audio.PlayOneShot(typeSound1);
			
			yield return 0;
			yield return new WaitForSeconds (letterPause);
		}
	}
}
