/*
 * Plays the puzzle scene NewLevelTemplate through the Play harness. Each test stores a level
 * number and any extra prefs, loads the scene, waits a second for the board, then sends typed
 * presses, clicks and waits. It then checks tile positions and colours, label texts, which objects
 * are active and what was saved to prefs. Helpers find objects by name through Obj. Most tests end
 * by asserting that no errors were logged.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
	public class PuzzleTests : Play
	{
		/// <summary>
		/// The colour of the tiles that still make up the winning square (channels 4, 124, 242 out
		/// of 255). Tests compare tile colours against it with ==.
		/// </summary>
		static readonly Color WinColor = new Color (4f / 255f, 124f / 255f, 242f / 255f);
		// Level 1: q1 is tile 16; 22 and 23 are spiked star tiles, 29 a star tile; a square 16-23-29-22.
		static readonly string[] WinLevel1 = { "press Right", "wait 0.5", "press Left", "wait 0.5", "press Bottom", "wait 0.5", "press Right", "wait 3" };

		/// <summary>
		/// Stores levelToLoad before the extras, so a duplicate key in more is written later and
		/// wins. The scene is loaded only after storing, because Load resets the engine on the same
		/// data folder. The one-second wait lets the board build before the test reads it.
		/// </summary>
		void Level (int level, params (string, object)[] more)
		{
			// The cast to object makes the new entry match the (string, object) tuples; for
			// example, Level (1, ("coins", 5)) stores levelToLoad 1, then coins 5.
			Stored (more.Prepend (("levelToLoad", (object)level)).ToArray ());
			Load ("NewLevelTemplate");
			Do ("wait 1");
		}

		/// <summary>
		/// Compares only x and z, within 0.01, so the player's height during or after a hop does
		/// not affect the result.
		/// </summary>
		static bool PlayerOn (string tile)
		{
			Vector3 p = Obj ("Player(Clone)").transform.position, t = Obj (tile).transform.position;
			return System.Math.Abs (p.x - t.x) < 0.01f && System.Math.Abs (p.z - t.z) < 0.01f;
		}

		static Color ColorOf (string tile) { return Obj (tile).GetComponent<MeshRenderer> ().material.color; }
		/// <summary>
		/// Reads the label that nearestCubes links to a tile, which shows a timed star's countdown
		/// or "qb".
		/// </summary>
		static string TileText (string tile) { return Obj (tile).GetComponent<nearestCubes> ().textObject.GetComponent<Text> ().text; }
		static bool Active (string name) { return Obj (name).activeInHierarchy; }

		[Fact]
		public void BoardIsBuiltFromTheLayout ()
		{
			Level (2);
			Assert.Equal ("9", TextOf ("x1"));
			Assert.False (Active ("Cube0"));
			Assert.Equal (new Vector3 (9, 0, 0), Obj ("q1").transform.position);
			Assert.True (PlayerOn ("q1"));
			Assert.Null (Obj ("Cube9").GetComponent<nearestCubes> ().left);
			Assert.Same (Obj ("Cube15"), Obj ("Cube9").GetComponent<nearestCubes> ().bottom);
			Assert.True (Obj ("Cube15").transform.FindChild ("Spikes").gameObject.activeSelf);
			Assert.False (Obj ("Cube15").transform.FindChild ("SpikesLow").gameObject.activeSelf);
			Assert.Equal (3, GameObject.FindGameObjectsWithTag ("starSmall").Length);
			Assert.Equal (9, GameObject.FindGameObjectsWithTag ("ColoredCubes").Length);
			Assert.True (Logged ("[analytics] gameOver"));
			Assert.Equal (0, Engine.ErrorCount);
			// Loading again within one test rebuilds the board; on level 36, q1 has no top
			// neighbour.
			Level (36);
			Assert.Null (Obj ("q1").GetComponent<nearestCubes> ().top);
		}

		[Fact]
		public void PlayingLevel1ToTheEnd ()
		{
			Level (1);
			// Passes if at least one of these four tiles has the win colour.
			Assert.Contains (new[] { "q1", "Cube22", "Cube23", "Cube29" }, t => ColorOf (t) == WinColor);
			Assert.True (Active ("finger1") || Active ("finger2"));
			Assert.False (Active ("ResultLose"));
			// A click sends the named method with an argument to the button and makes the same hop
			// as a press; every hop adds one to realScore.
			Do ("click buttonRight pushTheButton 4", "wait 0.5");
			Assert.True (PlayerOn ("Cube23"));
			Assert.Equal ("1", TextOf ("realScore"));
			Assert.Equal ("Level 1", TextOf ("thisLevelText"));
			Assert.False (Active ("finger1") || Active ("finger2") || Active ("fingerText"));
			Assert.True (Active ("pauseButton"));
			Assert.True (ColorOf ("Cube23") == WinColor && ColorOf ("Cube29") != WinColor);
			Do ("click buttonLeft pushTheButton 3", "wait 0.5", "click buttonBottom pushTheButton 1", "wait 0.5", "press Right", "wait 3");
			Assert.Equal ("4", TextOf ("realScore"));
			Assert.True (Active ("ResultLose") && Active ("uiAgain") && Active ("uiShare") && Active ("Star3"));
			Assert.Equal ("Great!", TextOf ("TextLose1"));
			Assert.False (Active ("pauseButton"));
			// The level's stars are saved under its number as the key: 4 here, with Last set to 1.
			Assert.Equal (4, PlayerPrefs.GetInt ("1"));
			Assert.Equal (1, PlayerPrefs.GetInt ("Last"));
			// Errors are allowed only from the inactive second controller, which also receives
			// button messages.
			NoErrorsBut ("characterControllerSurvive.input");
		}

		[Fact]
		public void SpikesStarsAndTimedStars ()
		{
			Level (1);
			Do ("press Right", "wait 0.5");
			Assert.Equal ("1", TextOf ("starText"));
			Do ("press Left", "wait 0.5");
			// After the player leaves spiked tile 23, its Spike5 is back at full scale.
			Assert.Equal (new Vector3 (1, 1, 1), Obj ("Cube23").transform.FindChild ("Spikes").FindChild ("Spike5").localScale);
			Do ("press Right", "wait 0.5");
			Assert.True (PlayerOn ("q1"));
			Do ("press Bottom", "wait 0.5");
			Assert.Equal ("2", TextOf ("starText"));
			Assert.Equal (0, Engine.ErrorCount);

			// Level 41: timed stars on tiles 21 and 35 count down once play starts.
			Level (41);
			// A timed star's label stays empty until the first move.
			Assert.Equal ("", TileText ("Cube35"));
			Do ("press Bottom", "wait 3");
			int left = int.Parse (TileText ("Cube35"));
			// After about three seconds of play the count has dropped to between 15 and 19; the
			// range allows for frame timing.
			Assert.InRange (left, 15, 19);
			Do ("press Bottom", "wait 0.5", "press Bottom", "wait 0.5");
			Assert.Equal ("1", TextOf ("starText"));
			Assert.True (PlayerOn ("Cube21"));
			Do ("wait 20");
			// Once the time runs out, the label clears and the star object is gone.
			Assert.Equal ("", TileText ("Cube35"));
			Assert.Null (Obj ("starTwo(Clone)"));
			Assert.Equal (0, Engine.ErrorCount);
		}

		[Fact]
		public void PauseAndResume ()
		{
			Level (1);
			// Escape before the first move does not open the pause panel.
			Do ("key Escape", "wait 2");
			Assert.False (Active ("ResultLose"));
			Do ("press Right", "wait 0.5", "key Escape", "wait 1.5");
			Assert.True (Active ("ResultLose") && Active ("Resume"));
			Assert.False (Active ("Star1") || Active ("EndADS") || Active ("pauseButton"));
			Assert.Equal ("Paused", TextOf ("TextLose1"));
			Assert.Equal (0f, Time.timeScale);
			// Input while paused (timeScale 0) does not move the player, who stays on Cube23.
			Do ("press Left", "wait 1");
			Assert.True (PlayerOn ("Cube23"));
			Do ("click Resume unPauseGame", "wait 1");
			Assert.Equal ("Level 1", TextOf ("thisLevelText"));
			Assert.Equal (1f, Time.timeScale);
			Assert.False (Active ("ResultLose"));
			Assert.True (Active ("pauseButton"));
			Do ("press Left", "wait 0.5");
			Assert.True (PlayerOn ("q1"));
			Do ("click pauseButton pauseGame", "wait 1.5");
			Assert.Equal ("Paused", TextOf ("TextLose1"));
			// Pausing saves no stars for level 1.
			Assert.Equal (0, PlayerPrefs.GetInt ("1"));
			Assert.Equal (0, Engine.ErrorCount);
		}

		[Fact]
		public void ResultButtons ()
		{
			Level (1);
			Do (WinLevel1);
			Do ("click uiRate rateMe");
			Assert.True (Logged ("[OpenURL] market://details?id="));
			// Repeating reloads the same scene with realScore reset to 0.
			Do ("click uiAgain repeatLevel", "wait 1");
			Assert.Equal ("NewLevelTemplate", Application.loadedLevelName);
			Assert.Equal ("0", TextOf ("realScore"));
			Assert.False (Active ("ResultLose"));
			Do (WinLevel1);
			Do ("click uiNext loadLevel", "wait 1");
			// Next advances levelToLoad to 2 and builds that board, whose x1 shows 9 as in the
			// first test.
			Assert.Equal (2, PlayerPrefs.GetInt ("levelToLoad"));
			Assert.Equal ("9", TextOf ("x1"));
			Assert.Equal (0, Engine.ErrorCount);
			// Each of these result buttons loads the scene named beside it.
			foreach ((string button, string method, string scene) in new[] { ("uiSurvive", "survive", "Survive"), ("uiExit", "qby", "qby") }) {
				Level (1);
				Do (WinLevel1);
				Do ("click " + button + " " + method);
				Assert.Equal (scene, Application.loadedLevelName);
			}
		}

		[Fact]
		public void RewardedVideoGivesCoins ()
		{
			Level (1, ("coins", 5));
			Do (WinLevel1);
			Do ("click EndADS showAds");
			Assert.False (Active ("EndADS"));
			// The rewarded video adds 30 to the 5 stored coins, and the total of 35 is written at
			// once to PlayerPrefs.txt as a tab-separated line.
			Assert.Equal ("35", TextOf ("coinText"));
			Assert.Contains ("coins\t35", File.ReadAllText (Path.Combine (Data, "PlayerPrefs.txt")));
			Assert.Equal (0, Engine.ErrorCount);
		}

		[Fact]
		public void ShareLevelScreenshotAndCoins ()
		{
			Level (1);
			Do (WinLevel1);
			// A win alone writes the screenshot into persistentDataPath.
			Assert.True (File.Exists (Path.Combine (Data, "quby.png")));
			Do ("click uiShare startCaptureLevels", "wait 0.1");
			Assert.True (Logged ("[android] startActivity"));
			Assert.True (Logged ("I completed level 1 with 3 stars"));
			Do ("click EndShare giveSomeCoins", "wait 1");
			Assert.False (Active ("EndShare"));
			// Sharing gives 20 coins, starting from none.
			Assert.Equal (20, PlayerPrefs.GetInt ("coins"));
			Assert.Equal ("20", TextOf ("coinText"));
			Do ("click Canvaser startCapture", "wait 0.1");
			Assert.True (Logged ("I got 0 points in the arcade mode"));
			Assert.Equal (0, Engine.ErrorCount);
		}

		[Fact]
		public void TrapsSinkWhenLeftAndQbTilesFlipThem ()
		{
			// Level 84: q1 is tile 23; traps on 16 and 17 (and 9, 11, 15, 18, 27, 32, 38); qb on 10.
			Level (84);
			Do ("press Left", "wait 0.5", "press Right", "wait 0.5");
			// Leaving trap tile 16 sinks it to y −50.
			Assert.Equal (-50f, Obj ("Cube16").transform.position.y, 2);
			Do ("press Left", "wait 0.5");
			Assert.True (PlayerOn ("q1"));
			Do ("press Top", "wait 0.5", "press Left", "wait 0.5");
			Assert.True (PlayerOn ("Cube10"));
			Assert.Equal ("qb", TileText ("Cube10"));
			// After a qb tile, 16 and 17 stand at 0 and 9 is down at −50, so the player can hop
			// onto 17 again.
			Assert.Equal (0f, Obj ("Cube16").transform.position.y, 2);
			Assert.Equal (0f, Obj ("Cube17").transform.position.y, 2);
			Assert.Equal (-50f, Obj ("Cube9").transform.position.y, 2);
			Do ("press Right", "wait 0.5");
			Assert.True (PlayerOn ("Cube17"));
			Assert.Equal (0, Engine.ErrorCount);
		}

		[Fact]
		public void TeleporterCarriesThePlayerToItsPair ()
		{
			// Level 21: q1 is tile 3; its bottom neighbour 9 is a teleporter paired with 38.
			Level (21);
			Do ("press Bottom", "wait 0.5");
			// A hop onto the teleporter ends on its pair, Cube38, which takes the win colour; the
			// teleporter does not, and realScore stays 0.
			Assert.True (PlayerOn ("Cube38"));
			Assert.True (ColorOf ("Cube38") == WinColor);
			Assert.False (ColorOf ("firstTp") == WinColor);
			Assert.Equal ("0", TextOf ("realScore"));
			Assert.Equal (0, Engine.ErrorCount);
		}

		[Fact]
		public void SavedStarsKeepTheBestPlusOneAndLastOnlyMovesForward ()
		{
			// With 2 stored and a win, the saved stars become 4 and a higher Last of 5 is kept.
			// With 4 already stored, both values stay as they were.
			Level (1, ("1", 2), ("Last", 5));
			Do (WinLevel1);
			Assert.Equal (4, PlayerPrefs.GetInt ("1"));
			Assert.Equal (5, PlayerPrefs.GetInt ("Last"));
			Level (1, ("1", 4), ("Last", 0));
			Do (WinLevel1);
			Assert.Equal (4, PlayerPrefs.GetInt ("1"));
			Assert.Equal (0, PlayerPrefs.GetInt ("Last"));
		}

		[Fact]
		public void AHopIsRefusedWhileOneRuns ()
		{
			Level (1);
			// Commands without waits arrive during the first hop, so only that hop happens and the
			// score is 1.
			Do ("press Right", "press Left", "click buttonBottom pushTheButton 1", "wait 0.5");
			Assert.True (PlayerOn ("Cube23"));
			Assert.Equal ("1", TextOf ("realScore"));
		}
	}
}
