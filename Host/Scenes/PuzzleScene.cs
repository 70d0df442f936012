/*
 * Builds the puzzle level scene: the camera pair, the background, the score canvas, a 46-tile
 * board and the result panel. PuzzleTile places tile i and gives it a label, two spike groups, a
 * teleporter and a hat. The loop after it links each tile's four neighbours by index arithmetic.
 * leveControllerLevels receives all tiles, the player prefab, the star and teleport prefabs and
 * the hat materials, while enemyController is set to level 0.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;

namespace Host
{
	public static partial class Scenes
	{
		static readonly Color PuzzleLightBlue = new Color (137f / 255f, 217f / 255f, 1f);

		// The puzzle board: 46 tiles in a staggered grid of 7 then 6 per row pair, so +7 lies
		// down-right, +6 down-left (none past the board's edge from a 7-row's first or last tile);
		// leveControllerLevels retypes them from the layout.
		static void LevelTemplate ()
		{
			Build.Music ();
			Build.Obj ("Main Camera", null, 9, 12, 8);
			// A second camera at the same position carries the blur effect.
			Build.Obj ("Main Camera 2", null, 9, 12, 8).AddComponent<Blur> ();
			GameObject background = Build.Obj ("Background", null, 9, -5, -10);
			Build.Mesh (background, PuzzleLightBlue);
			Build.Mesh (Build.Obj ("cHint", null, -6, 0, 0), PuzzleLightBlue);
			Build.Mesh (Build.Obj ("qHint", null, -6, 0, -3), PuzzleLightBlue);

			GameObject canvas = Build.Ui ("Canvaser");
			canvas.AddComponent<Share> ();
			Build.Label ("thisLevelText", canvas, "");
			Build.Label ("x1", canvas, "0");
			Build.Label ("realScore", canvas, "0");
			Build.Label ("starText", canvas, "0");
			Build.Label ("coinText", canvas, "0");
			Build.Ui ("pauseButton", canvas, 300, 500).AddComponent<pauser> ();

			GameObject[] tiles = new GameObject[46];
			for (int i = 0; i < 46; i++) tiles[i] = PuzzleTile (i);
			for (int i = 0; i < 46; i++) {
				nearestCubes n = tiles[i].GetComponent<nearestCubes> ();
				// The checks on i % 13 drop links that would wrap across rows. Tile 6 ends a
				// 7-row, so i + 7 = 13 starts the next 7-row and is not its neighbour, and tile 13
				// starts a row, so i - 7 = 6 is not either. Tiles in 6-rows (i % 13 from 7 to 12)
				// keep all four links when in range, so tile 7 gets right 14, bottom 13, left 0
				// and top 1.
				n.right = i + 7 <= 45 && i % 13 != 6 ? tiles[i + 7] : null;
				n.left = i - 7 >= 0 && i % 13 != 0 ? tiles[i - 7] : null;
				n.bottom = i + 6 <= 45 && i % 13 != 0 ? tiles[i + 6] : null;
				n.top = i - 6 >= 0 && i % 13 != 6 ? tiles[i - 6] : null;
			}

			GameObject panel = Build.Ui ("ResultLose", canvas);
			// Every result button gets a levelManager with Level 1.
			Build.Ui ("uiAgain", panel, -100, -200).AddComponent<levelManager> ().Level = 1;
			Build.Ui ("uiExit", panel, 100, -200).AddComponent<levelManager> ().Level = 1;
			Build.Ui ("uiNext", panel, 0, -200).AddComponent<levelManager> ().Level = 1;
			Build.Ui ("uiSurvive", panel, 0, -300).AddComponent<levelManager> ().Level = 1;
			Build.Ui ("uiRate", panel, -100, -300).AddComponent<levelManager> ().Level = 1;
			Build.Ui ("EndADS", panel, 0, -100).AddComponent<adsController> ();
			Build.Ui ("uiShare", panel, 100, -300).AddComponent<Share> ();
			Build.Ui ("EndShare", panel, 200, -300).AddComponent<Share> ();
			Build.Ui ("Resume", panel, 0, -100).AddComponent<pauser> ();
			for (int i = 1; i <= 3; i++) Build.Image ("Star" + i, panel, Build.Tex ("star"));
			// Captions fill TextLose1 to TextLose4 in order.
			string[] captions = { "You can much better", "Watch a video for 30 coins", "Share for 20 coins", "Try the arcade mode" };
			for (int i = 1; i <= 4; i++) Build.Label ("TextLose" + i, panel, captions[i - 1]);

			GameObject controller = Build.Obj ("enemyController");
			leveControllerLevels levels = controller.AddComponent<leveControllerLevels> ();
			levels.allCubes = tiles;
			// Only the background is passed as cubesPhone.
			levels.cubesPhone = new[] { background };
			levels.playerPrefab = Prefabs.Player ();
			// Both star prefabs are tagged starSmall and have colliders of radius 1; only starTwo
			// adds starTimer.
			levels.starPrefab = Build.Prefab ("starSmall", "starSmall");
			levels.starPrefab.AddComponent<Collider> ().radius = 1f;
			levels.starTwoPrefab = Build.Prefab ("starTwo", "starSmall");
			levels.starTwoPrefab.AddComponent<Collider> ().radius = 1f;
			levels.starTwoPrefab.AddComponent<starTimer> ();
			levels.tpPrefab = Prefabs.Fx ("Teleport");
			levels.hat2 = Build.Mat ("hat2", new Color (0.9f, 0.2f, 0.2f));
			levels.hat3 = Build.Mat ("hat3", new Color (0.2f, 0.8f, 0.2f));
			controller.AddComponent<enemyController> ().level = 0;
			hints hint = controller.AddComponent<hints> ();
			hint.finger1 = Build.Ui ("finger1", canvas, -50, -400);
			hint.finger2 = Build.Ui ("finger2", canvas, 50, -400);
			hint.fingerText = Build.Label ("fingerText", canvas, "Colour every tile").gameObject;

			string[] arrows = { "buttonBottom", "buttonTop", "buttonLeft", "buttonRight" };
			// Arrow buttons sit 200 apart at x -300, -100, 100 and 300 on y -500, in the order
			// bottom, top, left, right.
			for (int i = 0; i < 4; i++) Build.Ui (arrows[i], canvas, -300 + 200 * i, -500).AddComponent<uiButtons> ();
		}

		static GameObject PuzzleTile (int i)
		{
			// Every 13 indices form a pair of rows: c below 7 lies on the even row 2k at x = 3c,
			// and the rest lie on the odd row 2k+1, offset by 1.5. Tile 20 gives k 1, c 7, row 3,
			// x 1.5 and z -9. Because 46 = 3 × 13 + 7, the last row, tiles 39 to 45, is a 7-row.
			int k = i / 13, c = i % 13, row = c < 7 ? 2 * k : 2 * k + 1;
			float x = c < 7 ? 3f * c : 3f * (c - 7) + 1.5f;
			GameObject tile = Build.Obj ("Cube" + i, null, x, 0, -3f * row);
			Build.Mesh (tile, PuzzleLightBlue);
			tile.AddComponent<nearestCubes> ();
			GameObject holder = Build.Ui ("Holder", Build.Ui ("Panel", Build.Ui ("Canvas", tile)));
			Build.Label ("Text", holder, "");
			foreach (string spikes in new[] { "Spikes", "SpikesLow" }) {
				GameObject group = Build.Obj (spikes, tile);
				// Each spike group holds Spike5 to Spike8, each scaled to a tenth of its height.
				for (int s = 5; s <= 8; s++) Build.Obj ("Spike" + s, group).transform.localScale = new Vector3 (1, 0.1f, 1);
			}
			Build.Obj ("Teleporter", tile);
			// The hat is nested as TeleporterLow, then tophat01 one unit up, then tophat.layer01,
			// which holds the renderer.
			GameObject hat = Build.Obj ("tophat.layer01", Build.Obj ("tophat01", Build.Obj ("TeleporterLow", tile), 0, 1, 0));
			Material hat1 = Build.Mat ("hat1", new Color (0.2f, 0.2f, 0.9f));
			// Each tile makes its own hat1 material and uses it for both material slots.
			hat.AddComponent<MeshRenderer> ().materials = new[] { hat1, hat1 };
			return tile;
		}
	}
}
