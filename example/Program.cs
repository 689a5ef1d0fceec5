using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Plays Unity's part: builds each scene as its scene file would, reads commands from standard input,
/// one a line, and prints the lines of the screen that changed.
/// </summary>
public static class Program
{
	const float frameLength = 0.05f;

	// The screen as last printed: an object's name, and "on" or "off" with its text in quotes.
	public static Dictionary<string, string> screen = new Dictionary<string, string> ();
	static List<GameObject> shownScene;

	public static void Main ()
	{
		Start ();
		string line;
		while ((line = Console.ReadLine ()) != null)
			Do (line);
	}

	public static void Start ()
	{
		Engine.buildScene = Build;
		Application.LoadLevel (0);
		Engine.LoadPending ();
		Show ();
	}

	public static void Do (string line)
	{
		string[] words = line.Trim ().Split (' ');
		float seconds;
		int value;
		if (words.Length == 2 && words[0] == "wait" && float.TryParse (words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out seconds)) {
			for (int i = (int) Math.Round (seconds / frameLength); i > 0; i--)
				Engine.Frame (frameLength);
		}
		else if (words.Length == 3 && words[0] == "pref" && int.TryParse (words[2], out value))
			PlayerPrefs.SetInt (words[1], value);
		else if (!(words.Length == 3 && words[0] == "set" && Set (words[1], words[2])) && !(words.Length == 1 && Press (words[0])))
			Console.WriteLine ("no such command: " + line);
		Show ();
	}

	// What the scene's enemies and gun do in play: sets a static field of a game class.
	static bool Set (string name, string value)
	{
		int dot = name.LastIndexOf ('.');
		Type type = dot < 0 ? null : typeof (enemy_AI).Assembly.GetType (name.Substring (0, dot));
		FieldInfo member = type == null ? null : type.GetField (name.Substring (dot + 1), BindingFlags.Public | BindingFlags.Static);
		if (member == null)
			return false;
		member.SetValue (null, Convert.ChangeType (value, member.FieldType, CultureInfo.InvariantCulture));
		return true;
	}

	// A button: calls the public method of that name of the scene's scripts.
	static bool Press (string name)
	{
		foreach (GameObject o in Engine.objects)
			foreach (Component component in o.components) {
				MethodInfo method = component.GetType ().GetMethod (name, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
				if (component is MonoBehaviour && method != null) {
					method.Invoke (component, null);
					Engine.LoadPending ();
					return true;
				}
			}
		return false;
	}

	// A loaded scene is shown whole once its first frame has run, as a player would first see it.
	static void Show ()
	{
		if (Engine.objects != shownScene) {
			shownScene = Engine.objects;
			screen.Clear ();
			Console.WriteLine ("scene " + Application.loadedLevel);
			Engine.Frame (frameLength);
		}
		foreach (GameObject o in Engine.objects) {
			Text text = o.GetComponent<Text> ();
			Behaviour shown = (Behaviour) o.GetComponent<Image> () ?? (Behaviour) text ?? o.GetComponent<Animator> ();
			string state = o.activeSelf && (shown == null || shown.enabled) ? "on" : "off";
			if (text != null)
				state += " \"" + text.text + "\"";
			string old;
			if (!screen.TryGetValue (o.name, out old) || old != state) {
				screen[o.name] = state;
				Console.WriteLine (o.name + " " + state);
			}
		}
	}

	// Scene 0 is the menu, 1 to 4 the missions; the objects that the scene's scripts are handed or find.
	static void Build (int level)
	{
		GameObject holder = new GameObject (level == 0 ? "level_buttons" : "game_level_control");
		Fill (holder.AddComponent (level == 0 ? typeof (level_buttons_script) : typeof (game_level_control_script_buttons)));
		if (level == 0)
			return;
		holder.AddComponent (typeof (AudioSource));
		foreach (string name in new [] { "panel1", "panel2", "panel3", "zoom_img_obj" })
			GameObject.Find (name).AddComponent (typeof (Image));
		foreach (string name in new [] { "FPSController", "Start_Screen_Camera", "Start_Screen_Camera_2", "AS_ActionCamera", "FirstPersonCharacter" })
			new GameObject (name);
		GameObject.Find ("Start_Screen_Camera").AddComponent (typeof (Start_screen_camera));
		GameObject missionText = GameObject.Find ("lvl_detail_S");
		missionText.AddComponent (typeof (AudioSource));
		Fill (missionText.AddComponent (typeof (level_instruction_typing)));
	}

	// For each public field of a script: an object named after it, with the component its type asks for.
	static void Fill (Component script)
	{
		foreach (FieldInfo member in script.GetType ().GetFields (BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly)) {
			Type type = member.FieldType;
			if (type == typeof (GameObject))
				member.SetValue (script, new GameObject (member.Name));
			else if (type == typeof (AudioClip))
				member.SetValue (script, new AudioClip { name = member.Name });
			else if (typeof (Component).IsAssignableFrom (type))
				member.SetValue (script, new GameObject (member.Name).AddComponent (type));
			else if (type == typeof (GameObject[])) {
				GameObject[] buttons = new GameObject[4];
				for (int i = 0; i < buttons.Length; i++) {
					buttons[i] = new GameObject (member.Name + i);
					buttons[i].AddComponent (typeof (Animator));
				}
				member.SetValue (script, buttons);
			}
		}
	}
}
