using System;
using System.IO;
using UnityEngine;

namespace Host
{
	/// <summary>The start: builds the first scene, then runs frames on the commands typed on stdin.</summary>
	public static class Program
	{
		public static int Main (string[] args)
		{
			string scene = "Logo", data = Path.Combine (Environment.CurrentDirectory, "save");
			int seed = 0;
			for (int i = 0; i + 1 < args.Length; i += 2) {
				switch (args[i]) {
				case "--scene": scene = args[i + 1]; break;
				case "--data": data = args[i + 1]; break;
				case "--seed": seed = int.Parse (args[i + 1]); break;
				default:
					Console.Error.WriteLine ("usage: Host [--scene NAME] [--data DIR] [--seed N]");
					return 2;
				}
			}
			Directory.CreateDirectory (data);
			Scenes.RegisterAll ();
			Engine.Reset (Path.GetFullPath (data), seed);
			Engine.LoadScene (scene);
			string line;
			while (!Engine.QuitRequested && (line = Console.ReadLine ()) != null) {
				Console.WriteLine ("> " + line);
				Commands.Execute (line);
			}
			// Unity saves PlayerPrefs when the application quits.
			if (!Engine.QuitRequested) Application.Quit ();
			return 0;
		}
	}
}
