/*
 * Builds the arcade pyramid and the two scenes that play on it. Pyramid places twenty tiles from
 * the Cells table through Cell. It then links each tile's four neighbours by looking cells up with
 * Tile and adds exit markers just off the board. Survive hands tiles q1 to q19 to leveController,
 * creates enemy and pickup prefabs for enemyController and uses the shared player prefab.
 * WaveLevel instead gives its enemies per-kind slime controllers and builds its player directly in
 * the scene.
 */
using UnityEngine;

namespace Host
{
	public static partial class Scenes
	{
		static readonly Color TileColor = new Color (137f / 255f, 217f / 255f, 1f);

		// Row and column of q0 .. q19: rows of 1, 2, 3, 4, 5 and 4 (columns 2 to 5); q0 sits
		// up-left of q1, where the star's loop closes.
		static readonly int[,] Cells = { { 0, 0 }, { 1, 1 }, { 2, 1 }, { 2, 2 }, { 3, 1 }, { 3, 2 }, { 3, 3 }, { 4, 1 }, { 4, 2 },
			{ 4, 3 }, { 4, 4 }, { 5, 1 }, { 5, 2 }, { 5, 3 }, { 5, 4 }, { 5, 5 }, { 6, 2 }, { 6, 3 }, { 6, 4 }, { 6, 5 } };

		static Vector3 Cell (float row, float column)
		{
			// A step down one row moves a tile 1.5 left, 1.5 down and 3 back, and a step of one
			// column moves it 3 right. q1 at row 1, column 1 sits at (0, 0, 20), q3 at row 2,
			// column 2 sits at (1.5, -1.5, 23), and q0 at row 0, column 0 sits at (-1.5, 1.5, 17).
			return new Vector3 (3f * (column - 1) - 1.5f * (row - 1), -1.5f * (row - 1), 20f + 3f * (row - 1));
		}

		static GameObject At (string name, Vector3 p) { return Build.Obj (name, null, p.x, p.y, p.z); }

		// The pyramid q0 .. q19: bottom is down-left, right is down-right, top and left go back.
		// Each tile's first child, named by its number, holds the marker text (TNT, 50, 100).
		static GameObject[] Pyramid ()
		{
			GameObject[] q = new GameObject[20];
			for (int i = 0; i < 20; i++) {
				q[i] = At ("q" + i, Cell (Cells[i, 0], Cells[i, 1]));
				MeshRenderer mesh = Build.Mesh (q[i], TileColor);
				q[i].AddComponent<nearestCubes> ();
				// q0 has a mesh, but it is hidden, and q0 gets no top or marker; Survive does not
				// hand it to leveController.
				if (i == 0) {
					mesh.enabled = false;
					continue;
				}
				GameObject top = Build.Obj (i.ToString (), q[i], 0, 0.5f, 0);
				Build.Mesh (top, TileColor);
				top.AddComponent<Temporary> ().text = Build.Label ("Mark", top, " ").gameObject;
			}
			// Neighbours come from the table, not from positions. Bottom is the next row in the
			// same column, right is the next row in the next column, and top and left are the
			// reverse. q1 at (1,1) gets bottom q2, right q3, no top and left q0. A neighbour cell
			// off the board, such as q11's bottom at (6,1), gives null.
			for (int i = 1; i < 20; i++) {
				nearestCubes n = q[i].GetComponent<nearestCubes> ();
				n.bottom = Tile (q, Cells[i, 0] + 1, Cells[i, 1]);
				n.right = Tile (q, Cells[i, 0] + 1, Cells[i, 1] + 1);
				n.top = Tile (q, Cells[i, 0] - 1, Cells[i, 1]);
				n.left = Tile (q, Cells[i, 0] - 1, Cells[i, 1] - 1);
			}
			// The loop above skips q0, so its only links are set here, and both point back at q1.
			q[0].GetComponent<nearestCubes> ().bottom = q[1];
			q[0].GetComponent<nearestCubes> ().right = q[1];
			// Exits sit at empty cells beside the edge: (6,1) below q11, (6,6) right of q15, and
			// (7,4), which is both below q18 and right of q17.
			At ("qExitBottom", Cell (6, 1));
			At ("qExitRight", Cell (6, 6));
			At ("qExitMiddle", Cell (7, 4));
			At ("cherryExit1", Cell (0, -3));
			At ("cherryExit2", Cell (0, 5));
			return q;
		}

		static GameObject Tile (GameObject[] q, int row, int column)
		{
			// Linear search over the twenty cells; returns null when no tile occupies the cell.
			for (int i = 0; i < 20; i++)
				if (Cells[i, 0] == row && Cells[i, 1] == column) return q[i];
			return null;
		}

		static GameObject Enemy (string name, int kind)
		{
			// Every enemy prefab is tagged Enemy and has an Animator and a Collider. Kind 0 stops
			// there, and WaveLevel adds its own controller; any other kind becomes
			// monsterController.monsterType, with its own pair of effect prefabs.
			GameObject enemy = Build.Prefab (name, "Enemy");
			enemy.AddComponent<Animator> ();
			enemy.AddComponent<Collider> ();
			if (kind == 0) return enemy;
			monsterController monster = enemy.AddComponent<monsterController> ();
			monster.monsterType = kind;
			monster.tntFx = Prefabs.Fx ("TntFx");
			monster.smilefx = Prefabs.Fx ("SmileFx");
			return enemy;
		}

		static GameObject Pickup (string name, string tag, float radius)
		{
			GameObject pickup = Build.Prefab (name, tag);
			// Only a positive radius adds a collider, so Coin and Clock (radius 0) carry
			// powersRemover and no collider.
			if (radius > 0) pickup.AddComponent<Collider> ().radius = radius;
			pickup.AddComponent<powersRemover> ();
			return pickup;
		}

		static void Survive ()
		{
			Build.Music ();
			GameObject[] q = Pyramid ();
			Vector3 spawn = q[1].transform.position + new Vector3 (0, 1, 0);
			At ("playerHere", spawn);
			GameObject[] phone = { Build.Obj ("PhoneBack"), Build.Obj ("PhoneFloor", null, 0, -12, 30) };
			foreach (GameObject p in phone) Build.Mesh (p, new Color (1f, 1f, 1f));
			Build.Mesh (Build.Obj ("cHint"), new Color (1f, 1f, 1f));
			Build.Mesh (Build.Obj ("qHint"), new Color (1f, 1f, 1f));

			GameObject canvas = Build.Ui ("Canvas");
			Build.Label ("x1", canvas, "1");
			Build.Label ("realScore", canvas, "0");
			Build.Label ("coinText", canvas, "0");
			Build.Ui ("pauseButton", canvas).AddComponent<pauser> ();
			Build.Ui ("uiButtons", canvas).AddComponent<uiButtons> ();
			Build.Ui ("cherryButton", canvas).AddComponent<cherryCheat> ();
			Build.Ui ("EndADS", canvas).AddComponent<adsController> ();
			Build.Ui ("EndShare", canvas).AddComponent<Share> ();
			Build.Label ("TextLose1", canvas, " ");

			GameObject control = Build.Obj ("enemyController");
			leveController board = control.AddComponent<leveController> ();
			board.cubes = new GameObject[19];
			// cubes[i] is q[i + 1], leaving out the hidden q0, so winCount matches the 19 tiles
			// handed over.
			for (int i = 0; i < 19; i++) board.cubes[i] = q[i + 1];
			board.cubesPhone = phone;
			board.winCount = 19;
			board.playerPrefab = Prefabs.Player ();
			enemyController enemies = control.AddComponent<enemyController> ();
			enemies.level = 99;
			enemies.SlimeBottom = Enemy ("SlimeBottom", 1);
			enemies.SlimeRight = Enemy ("SlimeRight", 2);
			enemies.RedSlimeBottom = Enemy ("RedSlimeBottom", 3);
			// Both red slimes use kind 3 and differ here only in name.
			enemies.RedSlimeRight = Enemy ("RedSlimeRight", 3);
			enemies.PurpleSlimeRandom = Enemy ("PurpleSlimeRandom", 4);
			enemies.Monimop = Enemy ("Monimop", 5);
			enemies.colorerSlime = Enemy ("colorerSlime", 6);
			enemies.cherry = Pickup ("Cherry", "Cherry", 1.2f);
			enemies.coin = Pickup ("Coin", null, 0);
			enemies.clock = Pickup ("Clock", null, 0);
			hints hint = control.AddComponent<hints> ();
			hint.finger1 = Build.Ui ("finger1", canvas);
			hint.finger2 = Build.Ui ("finger2", canvas);
			hint.fingerText = Build.Label ("fingerText", canvas, "Swipe to jump").gameObject;

			swipeController swipe = Build.Obj ("swipeController").AddComponent<swipeController> ();
			swipe.minSwipeDistX = 30;
			swipe.minSwipeDistY = 30;
		}

		static void WaveLevel (int level)
		{
			GameObject[] q = Pyramid ();
			GameObject canvas = Build.Ui ("Canvas");
			Build.Ui ("ResultLose", canvas);
			Build.Ui ("ResultWin", canvas);

			GameObject control = Build.Obj ("enemyController");
			enemyController enemies = control.AddComponent<enemyController> ();
			enemies.level = level;
			enemies.SlimeBottom = Enemy ("SlimeBottom", 0);
			// Enemy kind 0 returns bare prefabs, and each one gets its slime controller type here;
			// PurpleSlimeRandom takes redSlimeControllerRandom.
			enemies.SlimeBottom.AddComponent<slimeControllerBottom> ();
			enemies.SlimeRight = Enemy ("SlimeRight", 0);
			enemies.SlimeRight.AddComponent<slimeControllerRight> ();
			enemies.RedSlimeBottom = Enemy ("RedSlimeBottom", 0);
			enemies.RedSlimeBottom.AddComponent<redSlimeControllerBottom> ();
			enemies.RedSlimeRight = Enemy ("RedSlimeRight", 0);
			enemies.RedSlimeRight.AddComponent<redSlimeControllerRight> ();
			enemies.PurpleSlimeRandom = Enemy ("PurpleSlimeRandom", 0);
			enemies.PurpleSlimeRandom.AddComponent<redSlimeControllerRandom> ();

			Vector3 start = q[1].transform.position + new Vector3 (0, 1, 0);
			// Unlike Survive, the player is a scene object one unit above q1. It is tagged here
			// because At sets no tag, and its controller is pointed at the enemyController object.
			GameObject player = At ("Player", start);
			player.tag = "Player";
			player.AddComponent<Animator> ();
			player.AddComponent<CapsuleCollider> ();
			characterController controller = player.AddComponent<characterController> ();
			controller.isControllable = true;
			controller.canvasPrefab = Prefabs.Fx ("Canvas");
			controller.smokeFx = Prefabs.Fx ("SmokeFx");
			controller.starFx = Prefabs.Fx ("StarFx");
			controller.enemyControl = control;

			// Star, cherry and cherry slime all start 1.1 above q0, the hidden tile linked to q1.
			Vector3 spawn = q[0].transform.position + new Vector3 (0, 1.1f, 0);
			GameObject star = At ("StarGo", spawn);
			star.tag = "starSmall";
			star.AddComponent<Collider> ();
			star.AddComponent<starGoController> ();
			At ("CherryGo", spawn).AddComponent<cherryExitScp> ().go = true;
			GameObject slime = At ("CherrySlime", spawn);
			slime.tag = "Enemy";
			slime.AddComponent<Animator> ();
			slime.AddComponent<Collider> ();
			slime.AddComponent<slimeControllerBottom> ().killedByCherry = true;
		}
	}
}
