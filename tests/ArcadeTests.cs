/*
 * Plays the arcade scene Survive and the wave levels NewLevel11 and NewLevel14 through the shared
 * Load and Do commands, then checks tile colours, positions, texts, enemy counts and PlayerPrefs.
 * The helpers turn names into readings: Of gives a tile's material colour, At a world position, On
 * whether an object stands above a tile, and Enemies the count of active Enemy-tagged objects. Hop
 * and Until pace the input so that each hop or event has time to finish before the next check.
 * Most tests end by asserting that no engine errors were counted.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
	public class ArcadeTests : Play
	{
		/// <summary>
		/// Blue is what the start tile and each newly landed tile show, and LightBlue is what the
		/// rest show after the first move.
		/// </summary>
		static readonly Color Blue = new Color (4f / 255f, 124f / 255f, 242f / 255f);
		static readonly Color LightBlue = new Color (137f / 255f, 217f / 255f, 1f);
		// A path from q1 that lands on each of the 19 tiles once (ends on q9).
		const string Tour = "BTRBBLBBRTRTRTRTLLB";

		static Color Of (string name) { return Obj (name).GetComponent<MeshRenderer> ().material.color; }
		static Vector3 At (string name) { return Obj (name).transform.position; }
		/// <summary>
		/// above is the height over the tile: 1 for the player and 1.1 passed for enemies; a gap
		/// under 0.1 counts as standing there.
		/// </summary>
		static bool On (string who, string tile, float above = 1f) { return Vector3.Distance (At (who), At (tile) + new Vector3 (0, above, 0)) < 0.1f; }
		/// <summary>
		/// Counts only Enemy-tagged objects active in the hierarchy, since FindGameObjectsWithTag
		/// skips inactive ones.
		/// </summary>
		static int Enemies () { return GameObject.FindGameObjectsWithTag ("Enemy").Length; }

		// One key press per letter (Bottom, Top, Right, Left), each hop given time to land.
		static void Hop (string path)
		{
			// Any letter other than B, T or R becomes Left; "RL" gives press Right, wait 0.3,
			// press Left, wait 0.3.
			foreach (char c in path)
				Do ("press " + (c == 'B' ? "Bottom" : c == 'T' ? "Top" : c == 'R' ? "Right" : "Left"), "wait 0.3");
		}

		// Waits in small steps until the condition shows (at most the given seconds).
		static void Until (System.Func<bool> seen, float seconds)
		{
			// The condition is checked before each step, so one already true costs no wait; with
			// seconds 2 the loop makes about 40 steps, and the final Assert fails the test if the
			// condition never showed.
			for (float t = 0; t < seconds && !seen (); t += 0.05f) Do ("wait 0.05");
			Assert.True (seen ());
		}

		static int WinTiles ()
		{
			Color win = Obj ("Player(Clone)").GetComponent<characterControllerSurvive> ().winColor;
			// Range (1, 19) yields q1 to q19, so a count of 19 means the whole board matches
			// winColor.
			return Enumerable.Range (1, 19).Count (i => Of ("q" + i) == win);
		}

		[Fact]
		public void ArcadeStart_HintUntilFirstMoveThenWaves ()
		{
			Load ("Survive");
			Do ("wait 1");
			Assert.Equal (At ("playerHere"), At ("Player(Clone)"));
			Assert.Equal (Blue, Of ("q1"));
			Assert.True (Obj ("finger1").activeSelf || Obj ("finger2").activeSelf);
			// Nine more seconds with no move still show no enemy, so the waves wait for the first
			// move.
			Do ("wait 9");
			Assert.Equal (0, Enemies ());

			Do ("press Bottom", "wait 0.5");
			Assert.False (Obj ("finger1").activeSelf || Obj ("finger2").activeSelf || Obj ("fingerText").activeSelf);
			Assert.True (Obj ("pauseButton").activeInHierarchy);
			Assert.Equal (Blue, Of ("q2"));
			Assert.All (Enumerable.Range (3, 17), i => Assert.Equal (LightBlue, Of ("q" + i)));
			Assert.Equal (LightBlue, Of ("q1"));
			Assert.Equal (1, PlayerPrefs.GetInt ("arcadeHintCount"));
			Do ("wait 8");
			Assert.True (Enemies () > 0);
			Assert.Equal (0, Engine.ErrorCount);
		}

		[Fact]
		public void ArcadePlay_KeysButtonsSwipesFlipTilesAndAdvanceTheStage ()
		{
			Load ("Survive");
			// Top pressed straight after Bottom with no wait is ignored: q2 ends Blue and the
			// score is 1. Button 2 then plays the T of Tour and the swipe its R, leaving the
			// player on q3 as Tour's first three letters would.
			Do ("wait 1", "press Bottom", "press Top", "wait 0.3");
			Assert.Equal (Blue, Of ("q2"));
			Assert.Equal ("1", TextOf ("realScore"));
			Do ("click uiButtons pushTheButton 2", "wait 0.3");
			Assert.Equal (Blue, Of ("q1"));
			Do ("swipe 100 300 200 200", "wait 0.3");
			Assert.Equal (Blue, Of ("q3"));
			Assert.Equal ("3", TextOf ("realScore"));
			Assert.True (On ("Player(Clone)", "q3"));

			// The other 16 letters land every remaining tile once, which completes the stage.
			Hop (Tour.Substring (3));
			Assert.Equal ("3", TextOf ("x1"));
			Assert.Equal ("29", TextOf ("realScore"));
			Color sand = new Color (233f / 255f, 197f / 255f, 120f / 255f);
			Assert.All (Enumerable.Range (1, 19), i => Assert.Equal (sand, Of ("q" + i)));
			NoErrorsBut ("characterControllerLevel.inputRight");
		}

		[Fact]
		public void Enemies_SpawnFromQ0AndKillOnContact_RepeatReloads ()
		{
			Load ("Survive");
			// Bottom then Top leaves the player on q1, waiting for the first wave.
			Do ("wait 1", "press Bottom", "wait 0.3", "press Top", "wait 6");
			Until (() => Enemies () > 0, 2);
			GameObject enemy = GameObject.FindGameObjectWithTag ("Enemy");
			Assert.InRange (enemy.GetComponent<monsterController> ().monsterType, 1, 4);
			// The enemy is already nearer q1 than q0 is, so it is under way from q0 toward the
			// player.
			Assert.True (Vector3.Distance (enemy.transform.position, At ("q1")) < Vector3.Distance (At ("q0"), At ("q1")));
			Do ("wait 1");
			Assert.NotNull (Obj ("SmokeFx(Clone)"));
			// A second later the player has been caught: smoke shows and enemyController is off.
			Assert.False (Obj ("enemyController").activeSelf);
			GameObject player = Obj ("Player(Clone)");
			// Inputs after the death leave the player on q1.
			Do ("press Right", "click uiButtons pushTheButton 1", "wait 0.3");
			Assert.True (On ("Player(Clone)", "q1"));
			int enemies = Enemies ();
			// The first Repeat press does not reload: the same player stays for 5 s and no enemy
			// is added; the second replaces the player, restarts enemyController, resets x1 to 1
			// and raises the hint count to 2.
			Do ("press Repeat", "wait 5");
			Assert.Same (player, Obj ("Player(Clone)"));
			Assert.True (Enemies () <= enemies);
			Do ("press Repeat", "wait 0.1");
			Assert.NotSame (player, Obj ("Player(Clone)"));
			Assert.True (Obj ("enemyController").activeSelf);
			Assert.Equal ("1", TextOf ("x1"));
			Assert.Equal (2, PlayerPrefs.GetInt ("arcadeHintCount"));
		}

		[Fact]
		public void PowerUps_DropsExpireTilesMarkedAndTntBlowsEnemyAway ()
		{
			// The second argument is the seed, as in the hunter test.
			Load ("Survive", 5);
			Do ("wait 1");
			Hop ("RRRRB");
			Do ("wait 8");
			// There is no cherry 8 s after the hops and one by 9 s, two units above one of q3 to
			// q18, since Range (3, 16) yields 3 to 18.
			Assert.Null (Obj ("Cherry(Clone)"));
			Do ("wait 1");
			GameObject cherry = Obj ("Cherry(Clone)");
			Assert.NotNull (cherry);
			Assert.Contains (Enumerable.Range (3, 16), i => At ("q" + i) + new Vector3 (0, 2, 0) == cherry.transform.position);
			Do ("wait 5");
			Assert.NotNull (Obj ("Coin(Clone)"));
			Do ("wait 2");
			// The cherry is gone within 7 s of showing; == is used because a destroyed object
			// compares equal to null.
			Assert.True (cherry == null);
			Do ("wait 1");
			// Tile 4 is marked TNT in red; once TntFx shows, the mark clears to a space and the
			// tile takes tile 19's colour again.
			Text mark = Obj ("4").GetComponent<Temporary> ().text.GetComponent<Text> ();
			Assert.Equal ("TNT", mark.text);
			Assert.Equal (new Color (1f, 0f, 0f), Of ("4"));
			Until (() => Obj ("TntFx(Clone)") != null, 5);
			Assert.Equal (" ", mark.text);
			Assert.Equal (Of ("19"), Of ("4"));
			// Single fails unless exactly one enemy has killedByCherry set.
			GameObject blown = GameObject.FindGameObjectsWithTag ("Enemy").Single (e => e.GetComponent<monsterController> ().killedByCherry);
			Do ("wait 1.1");
			Assert.True (blown == null);
			Assert.True (Obj ("enemyController").activeSelf);
			Assert.Equal (0, Engine.ErrorCount);
		}

		[Fact]
		public void ArcadePause_StopsTimeAndControls ()
		{
			Load ("Survive");
			// While paused for 10 s, timeScale stays 0, no enemy comes, and neither the key nor
			// button 1 moves the player off q2.
			Do ("wait 1", "press Bottom", "wait 0.3", "click pauseButton pauseGame", "wait 10", "press Top", "click uiButtons pushTheButton 1", "wait 0.3");
			Assert.Equal (0f, Time.timeScale);
			Assert.Equal (0, Enemies ());
			Assert.True (On ("Player(Clone)", "q2"));
			// After unPauseGame the same Top press works and lands on q1.
			Do ("click pauseButton unPauseGame", "press Top", "wait 0.3");
			Assert.Equal (1f, Time.timeScale);
			Assert.Equal (Blue, Of ("q1"));
			Do ("press Right", "wait 0.3", "press Bottom", "wait 7");
			Assert.True (Enemies () > 0);
			Assert.Equal (0, Engine.ErrorCount);
		}

		[Fact]
		public void Waves_SlimesHopStarLoopsPlayerColoursAndDies ()
		{
			// NewLevel11 is played with no opening wait, and its player is named Player, not
			// Player(Clone).
			Load ("NewLevel11");
			// Enemies are checked 1.1 units above a tile, 0.1 higher than the player.
			Vector3 up = new Vector3 (0, 1.1f, 0);
			Do ("press Right", "press Bottom", "wait 0.3");
			Color green = new Color (0, 1, 2f / 255f, 1);
			Assert.Equal (green, Of ("q3"));
			Assert.True (On ("Player", "q3"));
			Do ("press Bottom", "wait 0.3");
			Assert.Equal (green, Of ("q5"));
			Assert.False (Obj ("ResultLose").activeSelf || Obj ("ResultWin").activeSelf);
			// CherrySlime has already covered more than one unit of the way from q0 to
			// cherryExit1.
			Assert.True (Vector3.Distance (At ("CherrySlime"), At ("cherryExit1")) < Vector3.Distance (At ("q0"), At ("cherryExit1")) - 1);
			GameObject cherryGo = Obj ("CherryGo");
			Transform exit = cherryGo.GetComponent<cherryExitScp> ().currentCube.transform;
			Assert.Contains (exit.name, new[] { "cherryExit1", "cherryExit2" });
			Do ("wait 0.5");
			Assert.Null (Obj ("CherryGo"));
			Assert.Null (Obj ("CherrySlime"));
			Do ("wait 4.5");
			// About 5 s after the moves a slime stands on q1, and 11 s later it is gone; a star
			// then follows on q0 and on q1, 1.5 s apart.
			GameObject slime = GameObject.FindGameObjectWithTag ("Enemy");
			Assert.True (slime.GetComponent<slimeControllerBottom> () != null || slime.GetComponent<slimeControllerRight> () != null);
			Assert.True (Vector3.Distance (slime.transform.position, At ("q1") + up) < 0.5f);
			Do ("wait 11");
			Assert.True (slime == null);
			Do ("wait 9.6");
			Assert.True (Vector3.Distance (At ("StarGo"), At ("q0") + up) < 0.5f);
			Do ("wait 1.5");
			Assert.True (Vector3.Distance (At ("StarGo"), At ("q1") + up) < 0.5f);
			// Top then Left meets the star: it vanishes with both effects and enemyController goes
			// off, so the player is dead.
			Do ("press Top", "wait 0.3", "press Left", "wait 3");
			Assert.Null (Obj ("StarGo"));
			Assert.NotNull (Obj ("StarFx(Clone)"));
			Assert.NotNull (Obj ("SmokeFx(Clone)"));
			Assert.False (Obj ("enemyController").activeSelf);
			Vector3 dead = At ("Player");
			// A dead player ignores inputBottom and stays within 0.01 of where it fell.
			Do ("click Player inputBottom", "wait 0.3");
			Assert.True (Vector3.Distance (dead, At ("Player")) < 0.01f);
			Assert.Equal (0, Engine.ErrorCount);
		}

		[Fact]
		public void Stage_NeedsEveryTile_ThenNewColoursFlipBothWays ()
		{
			Load ("Survive");
			Do ("wait 1");
			// 18 letters flip 18 tiles to winColor but x1 stays 1; the 19th, B, completes the
			// stage and x1 becomes 3.
			Hop (Tour.Substring (0, 18));
			Assert.Equal (18, WinTiles ());
			Assert.Equal ("1", TextOf ("x1"));
			Hop ("B");
			Assert.Equal ("3", TextOf ("x1"));
			Color gold = new Color (1f, 184f / 255f, 31f / 255f);
			// After the stage, landing on q5 turns it gold; R then L goes to q9, turning it gold,
			// and back to q5, which flips back to sand.
			Hop ("L");
			Assert.Equal (gold, Of ("q5"));
			Hop ("RL");
			Assert.Equal (gold, Of ("q9"));
			Assert.Equal (new Color (233f / 255f, 197f / 255f, 120f / 255f), Of ("q5"));
			// A full tour scores 29 as in ArcadePlay, and the three later hops bring it to 32.
			Assert.Equal ("32", TextOf ("realScore"));
			Assert.Equal (0, Engine.ErrorCount);
		}

		// Seed 400: the second fill starts on q9 (21 hops, q13 landed three times) and ends on q11; the
		// first hunter steps onto q7 13.5 s later and acts there 3 s after that, inside the cherry's
		// 5 s.
		[Fact]
		public void Hunter_OnQ7KillsThePlayerOnQ11_UnlessACherryIsInUse ()
		{
			// Each pass reloads with seed 400, so both runs meet the hunter on q7 at the same
			// moment; only the cherry click differs.
			foreach (bool cherry in new[] { false, true }) {
				Load ("Survive", 400);
				Do ("wait 1");
				Hop (Tour + "LLTRRRRBLBLBTTBLLBRBL");
				Assert.Equal ("5", TextOf ("x1"));
				Assert.True (On ("Player(Clone)", "q11"));
				Do ("wait 15");
				GameObject hunter = Obj ("Monimop(Clone)");
				Assert.Equal (5, hunter.GetComponent<monsterController> ().monsterType);
				Assert.True (On ("Monimop(Clone)", "q7", 1.1f));
				if (cherry) Do ("click cherryButton useCherryButton");
				Do ("wait 1.5");
				Vector3 exit = At ("cherryExit1");
				// With the cherry the hunter is more than one unit closer to cherryExit1 than q7
				// is; without it the player is dead and enemyController is off.
				Assert.Equal (cherry, hunter != null && Vector3.Distance (hunter.transform.position, exit) < Vector3.Distance (At ("q7"), exit) - 1);
				Assert.Equal (cherry, Obj ("enemyController").activeSelf);
				// Either way the hunter is gone, and only a living player's Right press reaches
				// q16 from q11.
				Do ("wait 1", "press Right", "wait 1");
				Assert.True (hunter == null);
				Assert.Equal (cherry, On ("Player(Clone)", "q16"));
				Assert.Equal (!cherry, Obj ("Player(Clone)").GetComponent<characterControllerSurvive> ().imDead);
				Assert.Equal (0, Engine.ErrorCount);
			}
		}

		[Fact]
		public void Swipe_ShortOrDuringAHopIsIgnored ()
		{
			Load ("Survive");
			// A drag of 20 by -10 pixels, about 22 long, is too short to move the player.
			Do ("wait 1", "swipe 100 100 120 90", "wait 0.3");
			Assert.True (On ("Player(Clone)", "q1"));
			// Two swipes with no wait between: only the first acts, so the player reaches q3 and
			// q5 stays LightBlue.
			Do ("swipe 100 300 200 200", "swipe 200 200 100 100", "wait 0.3");
			Assert.True (On ("Player(Clone)", "q3"));
			Assert.Equal (LightBlue, Of ("q5"));
			// Sent alone, the same drag plays Tour's next B and lands the player on q5.
			Do ("swipe 200 200 100 100", "wait 0.3");
			Assert.Equal (Blue, Of ("q5"));
			// A drag of 10 by 5 pixels, about 11 long, is also ignored.
			Do ("swipe 100 100 110 105", "wait 0.3");
			Assert.True (On ("Player(Clone)", "q5"));
			NoErrorsBut ("characterControllerLevel.inputRight");
		}

		[Fact]
		public void Waves_RedSlimesHopVisiblyAndReachTheirExits ()
		{
			Load ("NewLevel14");
			// The moves end on q16, where the player still stands, with enemyController on, after
			// the red slimes' 60 s.
			Hop ("BBBBR");
			Do ("wait 3");
			Assert.True (On ("RedSlimeRight(Clone)", "q1", 1.1f));
			Do ("wait 2");
			Assert.True (On ("RedSlimeRight(Clone)", "q3", 1.1f));
			Do ("wait 60");
			Assert.True (Obj ("enemyController").activeSelf);
			Assert.True (On ("Player", "q16"));
			Assert.Equal (0, Engine.ErrorCount);
		}
	}
}
