// Stand-in for the Unity engine: only what the game's scripts, the example and the tests call.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class GameObject
	{
		public bool activeSelf { get; private set; } = true;

		public void SetActive (bool value)
		{
			activeSelf = value;
		}
	}

	public class MonoBehaviour
	{
		public GameObject gameObject { get; } = new GameObject ();

		// Calls the method of that name, public or not, as the engine calls Start.
		public void SendMessage (string methodName)
		{
			GetType ().GetMethod (methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Invoke (this, null);
		}
	}

	public static class Debug
	{
		public static void Log (object message)
		{
			Console.WriteLine (message);
		}
	}

	// Kept in memory for the run.
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, int> ints = new Dictionary<string, int> ();

		public static int GetInt (string key, int defaultValue)
		{
			return ints.TryGetValue (key, out int value) ? value : defaultValue;
		}

		public static void SetInt (string key, int value)
		{
			ints[key] = value;
		}
	}
}

namespace UnityEngine.UI
{
	public class Button : MonoBehaviour { }

	public class Text : MonoBehaviour
	{
		public string text;
	}
}
