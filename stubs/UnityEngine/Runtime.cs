// Stand-in for Unity's runtime services (Time, Input, Screen, Application, PlayerPrefs, Debug,
// GUILayout): only the members the game's scripts and Host/ call.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime { get; internal set; } = Engine.FrameLength;
		public static float timeScale { get; set; } = 1f;
	}

	public enum KeyCode { None, Escape }

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public Vector2 position { get; set; }
		public TouchPhase phase { get; set; }
	}

	/// <summary>Input as the start sets it: buttons, keys and touches last one frame.</summary>
	public static class Input
	{
		/// <summary>
		/// A button name that is not set up simply gives false in this stub, while Unity throws an
		/// ArgumentException.
		/// </summary>
		public static bool GetButtonUp (string buttonName) { return Engine.buttonsUp.Contains (buttonName); }
		public static bool GetKeyDown (KeyCode key) { return Engine.keysDown.Contains (key); }
		public static int touchCount { get { return Engine.touches.Length; } }
		public static Touch[] touches { get { return (Touch[])Engine.touches.Clone (); } }
		public static Vector3 mousePosition { get; internal set; }
		public static Vector3 acceleration { get; set; }
	}

	public static class Screen
	{
		/// <summary>
		/// Fixed at 1080 by 1920 in this stub, while Unity reports the real screen size.
		/// </summary>
		public static int width { get { return 1080; } }
		public static int height { get { return 1920; } }
	}

	public enum RuntimePlatform { WindowsPlayer, OSXPlayer, LinuxPlayer, IPhonePlayer, Android }

	public static class Application
	{
		// The game is built for Android.
		public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
		public static bool isEditor { get { return false; } }
		public static string loadedLevelName { get; internal set; } = "";
		public static string persistentDataPath { get; internal set; } = "";

		public static void LoadLevel (string name) { Engine.RequestScene (name); }
		/// <summary>
		/// Returns nothing in this stub, unlike Unity's, which returns an AsyncOperation.
		/// </summary>
		public static void LoadLevelAsync (string name) { Engine.RequestScene (name); }

		/// <summary>
		/// Only prints the address in this stub, while Unity opens it.
		/// </summary>
		public static void OpenURL (string url) { Engine.Print ("[OpenURL] " + url); }

		public static void Quit ()
		{
			PlayerPrefs.Save ();
			Engine.QuitRequested = true;
		}

		// There is no renderer: the screenshot is a blank 1x1 PNG, under persistentDataPath for a
		// bare file name as on a phone.
		public static void CaptureScreenshot (string filename)
		{
			string path = Path.Combine (persistentDataPath, filename);
			File.WriteAllBytes (path, BlankPng);
			Engine.Print ("[screenshot] " + path);
		}

		static readonly byte[] BlankPng = System.Convert.FromBase64String (
			"iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAADUlEQVR42mP8/5+hHgAHggJ/PchI7wAAAABJRU5ErkJggg==");
	}

	/// <summary>Key-value store kept in a file under persistentDataPath; Save writes it.</summary>
	public static class PlayerPrefs
	{
		internal static readonly Dictionary<string, object> values = new Dictionary<string, object> ();

		static string FilePath { get { return Path.Combine (Application.persistentDataPath, "PlayerPrefs.txt"); } }

		public static int GetInt (string key) { return values.TryGetValue (key, out object v) && v is int i ? i : 0; }
		public static string GetString (string key) { return values.TryGetValue (key, out object v) && v is string s ? s : ""; }
		public static void SetInt (string key, int value) { values[key] = value; }
		public static void SetString (string key, string value) { values[key] = value; }

		public static void Save ()
		{
			if (Application.persistentDataPath == "") return;
			List<string> lines = new List<string> ();
			foreach (KeyValuePair<string, object> kv in values)
				lines.Add ((kv.Value is int ? "i" : "s") + "\t" + Uri.EscapeDataString (kv.Key) + "\t" + Uri.EscapeDataString (kv.Value.ToString ()));
			File.WriteAllLines (FilePath, lines);
		}

		internal static void Load ()
		{
			values.Clear ();
			if (Application.persistentDataPath == "" || !File.Exists (FilePath)) return;
			foreach (string line in File.ReadAllLines (FilePath)) {
				string[] parts = line.Split ('\t');
				if (parts.Length != 3) continue;
				string key = Uri.UnescapeDataString (parts[1]), value = Uri.UnescapeDataString (parts[2]);
				if (parts[0] == "i") values[key] = int.Parse (value);
				else values[key] = value;
			}
		}
	}

	public static class Debug
	{
		public static void Log (object message)
		{
			Engine.Print (message == null || (message is Object o && o == null) ? "Null" : message.ToString ());
		}
	}

	public static class GUILayout
	{
		public static void Label (string text) { Engine.Label (text); }
	}
}
