// Stands in for the Unity engine: its player loop, time, input, log and storage.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime;
	}

	public enum KeyCode
	{
		K,
		R
	}

	public static class Input
	{
		internal static HashSet<KeyCode> down = new HashSet<KeyCode> ();

		public static bool GetKeyDown (KeyCode key)
		{
			return down.Contains (key);
		}
	}

	public static class Debug
	{
		/// <summary>
		/// True in the editor and in development builds; a player build, as here, leaves it false.
		/// </summary>
		public static bool isDebugBuild;

		public static void Log (object message)
		{
			Console.WriteLine (message);
		}
	}

	public static class Application
	{
		public static string persistentDataPath { get { return Directory.CreateDirectory (Path.Combine (Path.GetTempPath (), "unity-persistent-data")).FullName; } }
	}

	/// <summary>
	/// The host's part: runs the player loop, and stands for the keyboard.
	/// </summary>
	public static class Engine
	{
		private static HashSet<KeyCode> pressed = new HashSet<KeyCode> ();

		/// <summary>
		/// One frame: Start once on each enabled behaviour of each active object that has not
		/// started, then Update on each.
		/// </summary>
		public static void Frame (float deltaTime)
		{
			Time.deltaTime = deltaTime;
			Input.down = pressed;
			pressed = new HashSet<KeyCode> ();

			List<MonoBehaviour> behaviours = new List<MonoBehaviour> ();
			foreach (GameObject g in GameObject.all.ToArray ())
			{
				behaviours.AddRange (g.components.FindAll (c => c is MonoBehaviour).ConvertAll (c => (MonoBehaviour)c));
			}
			foreach (MonoBehaviour b in behaviours)
			{
				if (b.isActiveAndEnabled && !b.started)
				{
					b.started = true;
					b.Call ("Start");
				}
			}
			foreach (MonoBehaviour b in behaviours)
			{
				if (b.isActiveAndEnabled && b.started)
				{
					b.Call ("Update");
				}
			}
			Input.down.Clear ();
		}

		/// <summary>
		/// GetKeyDown answers true for this key during the next frame.
		/// </summary>
		public static void PressKey (KeyCode key)
		{
			pressed.Add (key);
		}

		/// <summary>
		/// Drops every object.
		/// </summary>
		public static void Clear ()
		{
			GameObject.all.Clear ();
			pressed.Clear ();
		}
	}
}
