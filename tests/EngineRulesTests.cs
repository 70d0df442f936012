/*
 * Runs level 41 of NewLevelTemplate, picked by the stored levelToLoad pref, and checks that a zero
 * timeScale freezes the countdown text on Cube35 until Resume lets it fall again.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
	/// <summary>The engine rules the jobs rest on, each seen through the game's own scripts.</summary>
	public class EngineRulesTests : Play
	{
		void Level (int level)
		{
			Stored (("levelToLoad", level));
			Load ("NewLevelTemplate");
			Do ("wait 1");
		}

		static string TileText (string tile) { return Obj (tile).GetComponent<nearestCubes> ().textObject.GetComponent<Text> ().text; }

		[Fact]
		public void PausedTimeStallsATimedStarUntilResumed ()
		{
			Level (41);
			Do ("press Bottom", "wait 2", "click pauseButton pauseGame", "wait 1.5");
			Assert.Equal (0f, Time.timeScale);
			string paused = TileText ("Cube35");
			Do ("wait 3");
			Assert.Equal (paused, TileText ("Cube35"));
			Do ("click Resume unPauseGame", "wait 3");
			// Parsed as integers, the text must have dropped below the paused value.
			Assert.True (int.Parse (TileText ("Cube35")) < int.Parse (paused));
			Assert.Equal (0, Engine.ErrorCount);
		}
	}
}
