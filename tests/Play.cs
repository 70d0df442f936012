using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine is one world: tests run one at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

namespace Tests
{
	/// <summary>A run of the game as the start makes it: the scene registry, a fresh world with a
	/// temporary persistentDataPath, and the player's typed commands.</summary>
	public abstract class Play : IDisposable
	{
		protected readonly string Data = Path.Combine (Path.GetTempPath (), "game-test-" + Guid.NewGuid ().ToString ("N"));

		protected Play ()
		{
			Directory.CreateDirectory (Data);
			Engine.Output = _ => { };
			Host.Scenes.RegisterAll ();
			Engine.Reset (Data, 1);
		}

		/// <summary>Loads a scene as the start does (after any prefs the test stores first).</summary>
		protected void Load (string scene, int seed = 1)
		{
			Engine.Reset (Data, seed);
			Engine.LoadScene (scene);
		}

		protected static void Do (params string[] commands)
		{
			foreach (string c in commands) Host.Commands.Execute (c);
		}

		protected static GameObject Obj (string name) { return Engine.FindAny (name); }
		protected static string TextOf (string name) { return Obj (name).GetComponent<Text> ().text; }
		protected static bool Logged (string text) { return Engine.Log.Any (l => l.Contains (text)); }

		/// <summary>The only errors came from this receiver: a button's message also reaches the
		/// player's other controller, switched off and never started in this mode (as in Unity).</summary>
		protected static void NoErrorsBut (string receiver)
		{
			Assert.All (Engine.Log.Where (l => l.StartsWith ("Error")), l => Assert.Contains (receiver, l));
		}

		/// <summary>Stores prefs as an earlier run would have left them on disk.</summary>
		protected void Stored (params (string key, object value)[] prefs)
		{
			foreach ((string key, object value) in prefs) {
				if (value is int i) PlayerPrefs.SetInt (key, i);
				else PlayerPrefs.SetString (key, (string)value);
			}
			PlayerPrefs.Save ();
		}

		public void Dispose ()
		{
			Engine.Reset ("", 0);
			try { Directory.Delete (Data, true); } catch (IOException) { }
		}
	}
}
