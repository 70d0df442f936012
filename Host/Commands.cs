/*
 * Turns each typed line into engine input and a fixed number of frames. Execute splits the line,
 * with quotes keeping names that contain spaces whole, and Run dispatches on the first word. Each
 * branch either feeds input and advances frames or prints what the scene holds. Input commands
 * advance one frame per input event, so a press or click takes effect before the next line is
 * read; wait advances by time instead. A malformed line is reported with the help text and does
 * not stop the loop.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace Host
{
	/// <summary>The player's typed input, one command a line, turned into engine input and frames.</summary>
	public static class Commands
	{
		public const string Help =
			"wait SECONDS | press BUTTON | key KEY | click OBJECT METHOD [ARG] | swipe X0 Y0 X1 Y1 | tilt X Y | show OBJECT | prefs KEY";

		public static void Execute (string line)
		{
			List<string> words = Split (line);
			// Blank lines and lines starting with # are ignored, so a command script can hold
			// comment lines.
			if (words.Count == 0 || words[0].StartsWith ("#")) return;
			try {
				Run (words);
			} catch (Exception e) when (e is FormatException || e is ArgumentException || e is IndexOutOfRangeException) {
				Engine.Print ("? " + line + " (" + Help + ")");
			}
		}

		static void Run (List<string> w)
		{
			switch (w[0]) {
			case "wait":
				Engine.Run (Number (w[1]));
				break;
			case "press":
				Engine.PressButton (w[1]);
				Engine.Frame ();
				break;
			case "key":
				Engine.PressKey (Enum.Parse<KeyCode> (w[1]));
				Engine.Frame ();
				break;
			case "click":
				Click (w[1], w[2], w.Count > 3 ? w[3] : null);
				Engine.Frame ();
				break;
			case "swipe":
				// A swipe takes two frames, a touch beginning at the first point and then ending
				// at the second, so each phase arrives on its own frame.
				Engine.SetTouches (new Touch { position = new Vector2 (Number (w[1]), Number (w[2])), phase = TouchPhase.Began });
				Engine.Frame ();
				Engine.SetTouches (new Touch { position = new Vector2 (Number (w[3]), Number (w[4])), phase = TouchPhase.Ended });
				Engine.Frame ();
				break;
			case "tilt":
				// No frame runs here; the new value takes effect from the next command that
				// advances frames.
				Input.acceleration = new Vector3 (Number (w[1]), Number (w[2]), 0);
				break;
			case "show":
				Engine.Print (Show (w[1]));
				break;
			case "prefs":
				Engine.Print (w[1] + " = " + (PlayerPrefs.values.TryGetValue (w[1], out object v) ? v : "(not set)"));
				break;
			default:
				throw new ArgumentException (w[0]);
			}
		}

		// What a UI button's On Click does: calls the method on the active object's scripts.
		static void Click (string name, string method, string arg)
		{
			GameObject go = GameObject.Find (name);
			if (go == null) {
				Engine.Print (name + " is not on screen (inactive or missing): not clicked");
				return;
			}
			// The argument is sent as an int when it parses as one, so "click Panel Open 3" sends
			// 3 while "click Panel Open abc" sends the string "abc".
			if (arg == null) go.SendMessage (method);
			else if (int.TryParse (arg, out int i)) go.SendMessage (method, i);
			else go.SendMessage (method, arg);
		}

		/// <summary>What the screen shows of an object.</summary>
		public static string Show (string name)
		{
			// Show uses FindAny and prints whether the object is active or inactive, while Click
			// uses Find and reports inactive or missing objects as not on screen.
			GameObject go = Engine.FindAny (name);
			if (go == null) return name + ": not in the scene";
			List<string> parts = new List<string> { name + ":", go.activeInHierarchy ? "active" : "inactive", "at " + go.transform.position };
			Text text = go.GetComponent<Text> ();
			if (text != null) parts.Add ("text \"" + text.text + "\"" + (text.enabled ? "" : " (hidden)") + " colour " + text.color);
			RawImage image = go.GetComponent<RawImage> ();
			if (image != null) parts.Add ("image " + (image.texture == null ? "none" : image.texture.name) + (image.enabled ? "" : " (hidden)"));
			Renderer renderer = go.GetComponent<Renderer> ();
			if (renderer != null) parts.Add ("material " + renderer.material.name + " " + renderer.material.color + (renderer.enabled ? "" : " (hidden)"));
			AudioSource audio = go.GetComponent<AudioSource> ();
			if (audio != null) parts.Add ("volume " + audio.volume.ToString (CultureInfo.InvariantCulture));
			Animation animation = go.GetComponent<Animation> ();
			if (animation != null && animation.playing != null) parts.Add ("playing " + animation.playing + " " + animation.wrapMode);
			string label = Engine.GuiLabel (go);
			if (label != null) parts.Add ("label \"" + label + "\"");
			return string.Join (" ", parts);
		}

		/// <summary>
		/// Invariant culture makes "0.5" parse the same under any system locale.
		/// </summary>
		static float Number (string s) { return float.Parse (s, CultureInfo.InvariantCulture); }

		// Words split on spaces; "double quotes" keep a name with spaces whole.
		static List<string> Split (string line)
		{
			List<string> words = new List<string> ();
			// Splitting on the quote puts quoted text at odd indices: click "Level 1" Open gives
			// ["click ", "Level 1", " Open"], so the words are click, Level 1, Open. An unclosed
			// quote keeps the rest of the line as one word.
			string[] quoted = line.Trim ().Split ('"');
			for (int i = 0; i < quoted.Length; i++) {
				if (i % 2 == 1) words.Add (quoted[i]);
				else words.AddRange (quoted[i].Split (' ', StringSplitOptions.RemoveEmptyEntries));
			}
			return words;
		}
	}
}
