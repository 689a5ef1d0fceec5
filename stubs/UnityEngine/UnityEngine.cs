// Stand-in for the Unity engine, which can't be had here: only the members that the scripts in src/
// and the example call. It still runs the frames for real: Start and Update, Invoke, coroutines,
// the time scale and scene loads (the example builds each scene through Engine.buildScene).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public T GetComponent<T> ()
		{
			return gameObject.GetComponent<T> ();
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		// Runs a method of the script by name, private ones too, as Unity does for Start and Update.
		internal void Call (string methodName)
		{
			MethodInfo method = GetType ().GetMethod (methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method != null)
				method.Invoke (this, null);
		}

		public void Invoke (string methodName, float time)
		{
			Engine.Schedule (time, () => Call (methodName), this, methodName);
		}

		public void CancelInvoke (string methodName)
		{
			Engine.waits.RemoveAll (wait => wait.owner == this && wait.name == methodName);
		}

		// Runs the routine up to its first yield now, then a step each time what it yielded is due.
		public void StartCoroutine (IEnumerator routine)
		{
			if (!routine.MoveNext ())
				return;
			WaitForSeconds wait = routine.Current as WaitForSeconds;
			Engine.Schedule (wait == null ? 0 : wait.seconds, () => StartCoroutine (routine));
		}
	}

	public class GameObject : Object
	{
		public Transform transform = new Transform ();
		public List<Component> components = new List<Component> ();
		public bool activeSelf = true;

		public GameObject (string name)
		{
			this.name = name;
			Engine.objects.Add (this);
		}

		public Component AddComponent (Type type)
		{
			Component component = (Component) Activator.CreateInstance (type);
			component.gameObject = this;
			components.Add (component);
			return component;
		}

		public T GetComponent<T> ()
		{
			foreach (Component component in components)
				if (component is T found)
					return found;
			return default (T);
		}

		public void SetActive (bool value)
		{
			activeSelf = value;
		}

		public static GameObject Find (string name)
		{
			return Engine.objects.Find (o => o.activeSelf && o.name == name);
		}
	}

	public class Transform
	{
		public Quaternion rotation;
	}

	public class Animator : Behaviour
	{
	}

	public class AudioClip : Object
	{
	}

	// No sound device is here: a line says what would be heard.
	public class AudioSource : Behaviour
	{
		public void PlayOneShot (AudioClip clip)
		{
			Console.WriteLine ("sound played: " + clip.name);
		}

		public void PlayOneShot (AudioClip clip, float volumeScale)
		{
			PlayOneShot (clip);
		}

		public void Stop ()
		{
			Console.WriteLine ("sound stopped: " + gameObject.name);
		}
	}

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds (float seconds)
		{
			this.seconds = seconds;
		}
	}

	public static class Time
	{
		public static float timeScale = 1, deltaTime;
	}

	public static class Application
	{
		internal static int levelToLoad = -1;

		public static int loadedLevel { get; internal set; }

		// Takes effect after the frame or button call that asked for it: Engine.LoadPending.
		public static void LoadLevel (int index)
		{
			levelToLoad = index;
		}
	}

	// Holds the scene and runs its frames; the example plays the rest of the host.
	public static class Engine
	{
		public static List<GameObject> objects = new List<GameObject> ();
		public static Action<int> buildScene;
		static double time;
		static int frame;
		internal static List<(double time, int frame, Action run, MonoBehaviour owner, string name)> waits = new List<(double, int, Action, MonoBehaviour, string)> ();

		// Due on a later frame once the scaled time has gone by, so at timeScale 0 it waits. An Invoke
		// names its script and method, so that CancelInvoke finds it.
		internal static void Schedule (float seconds, Action run, MonoBehaviour owner = null, string name = null)
		{
			waits.Add ((time + seconds, frame, run, owner, name));
		}

		public static void Frame (float length)
		{
			Time.deltaTime = length * Time.timeScale;
			time += Time.deltaTime;
			frame++;
			foreach (MonoBehaviour behaviour in Behaviours ())
				if (!behaviour.started) {
					behaviour.started = true;
					behaviour.Call ("Start");
				}
			foreach (MonoBehaviour behaviour in Behaviours ())
				if (behaviour.started)
					behaviour.Call ("Update");
			foreach (var wait in waits.ToArray ())
				if (wait.frame < frame && wait.time <= time && waits.Remove (wait))
					wait.run ();
			LoadPending ();
		}

		// The enabled scripts of the active objects, in the order the objects were made.
		static List<MonoBehaviour> Behaviours ()
		{
			List<MonoBehaviour> behaviours = new List<MonoBehaviour> ();
			foreach (GameObject o in objects.ToArray ())
				foreach (Component component in o.components)
					if (o.activeSelf && component is MonoBehaviour behaviour && behaviour.enabled)
						behaviours.Add (behaviour);
			return behaviours;
		}

		// Drops the scene with its pending Invokes and coroutines, then has the next one built.
		public static void LoadPending ()
		{
			if (Application.levelToLoad < 0)
				return;
			objects = new List<GameObject> ();
			waits.Clear ();
			Application.loadedLevel = Application.levelToLoad;
			Application.levelToLoad = -1;
			buildScene (Application.loadedLevel);
		}
	}

	public static class PlayerPrefs
	{
		static Dictionary<string, object> values = new Dictionary<string, object> ();

		public static int GetInt (string key)
		{
			object value;
			return values.TryGetValue (key, out value) && value is int ? (int) value : 0;
		}

		public static void SetInt (string key, int value)
		{
			Set (key, value);
		}

		public static void SetFloat (string key, float value)
		{
			Set (key, value);
		}

		static void Set (string key, object value)
		{
			values[key] = value;
			Console.WriteLine ("pref " + key + " = " + value);
		}

		public static void DeleteAll ()
		{
			values.Clear ();
		}
	}

	public static class Mathf
	{
		public static int FloorToInt (float f)
		{
			return (int) Math.Floor (f);
		}
	}

	public struct Vector3
	{
		public float x, y, z;

		public static Vector3 forward = new Vector3 { z = 1 };

		public static Vector3 operator * (Vector3 a, float d)
		{
			return new Vector3 { x = a.x * d, y = a.y * d, z = a.z * d };
		}

		public static Vector3 operator + (Vector3 a, Vector3 b)
		{
			return new Vector3 { x = a.x + b.x, y = a.y + b.y, z = a.z + b.z };
		}
	}

	public struct Quaternion
	{
		public Vector3 eulerAngles;

		public static Quaternion Euler (Vector3 euler)
		{
			return new Quaternion { eulerAngles = euler };
		}
	}
}
