/*
 * Builds the player prefab that the puzzle, arcade and menu scenes use. Player creates the model
 * and effect children, then calls Wear to add the outfit pieces and wearController. After that it
 * adds the controllers and fills their Inspector fields with blank effect prefabs and named clips.
 * The arcade controller reuses the level controller's canvas, smoke and star prefabs rather than
 * making its own.
 */
using UnityEngine;
using UnityStandardAssets.ImageEffects;

namespace Host
{
	/// <summary>Prefabs that several scenes hold.</summary>
	public static class Prefabs
	{
		/// <summary>
		/// Index 0 of each list is "none"; Pieces creates children in array order, so index i of
		/// each wearController array is the child named by entry i here.
		/// </summary>
		public static readonly string[] Heads = { "none", "AndroHead", "Cylinder", "Mushhead", "Mickeyhead", "Apple", "Devilhead",
			"PropellerHead", "Roma", "Cowboy", "MinionHead", "MohawkHead", "BuboHead", "AsterixHead", "HedgehogHead", "FrogHead",
			"Halo", "Cardbox", "RobinHead" };
		public static readonly string[] Faces = { "none", "Sunglasses", "Mustache", "Beard", "Goggles", "BeardAsterix",
			"StarGlasses", "TriangleBeard", "Ciga", "Leps", "Dddglass" };
		public static readonly string[] Bodies = { "none", "Fall", "Rambo", "MiniKey", "Wings", "WingsRed", "Black", "Blue",
			"Maracas", "ShSw" };

		/// <summary>A blank effect prefab (smoke, stars, teleport flashes, the player's canvas).</summary>
		public static GameObject Fx (string name) { return Build.Prefab (name); }

		/// <summary>The player prefab "Player" (tag Player): the puzzle, arcade and menu controllers,
		/// the outfit on its MicroMale model, and a trigger capsule.</summary>
		public static GameObject Player (bool menu = false)
		{
			GameObject player = Build.Prefab ("Player", "Player");
			player.AddComponent<Animator> ();
			player.AddComponent<CapsuleCollider> ();
			GameObject model = Build.Obj ("MicroMale", player);
			model.AddComponent<SkinnedMeshRenderer> ();
			GameObject cherryFx = Build.Obj ("cherryFx", player);
			GameObject clockFx = Build.Obj ("clockFx", player);

			Wear (player);

			// Each Fx call makes a new prefab, so the level controller's effects are distinct
			// objects; the survive controller below takes the same references for canvas, smoke
			// and star.
			characterControllerLevel level = player.AddComponent<characterControllerLevel> ();
			level.cherryFx = cherryFx;
			level.clockFx = clockFx;
			level.canvasPrefab = Fx ("Canvas");
			level.smokeFx = Fx ("SmokeFx");
			level.smileFx = Fx ("SmileFx");
			level.tntFx = Fx ("TntFx");
			level.starFx = Fx ("StarFx");
			level.tpFxPrefab = Fx ("TpFx");
			level.tpFxPrefabDown = Fx ("TpFxDown");
			level.soundCherry = Build.Clip ("cherry");
			level.soundJump = Build.Clip ("jump");
			level.soundCoin = Build.Clip ("coin");
			level.soundDie = Build.Clip ("die");
			level.soundBeat = Build.Clip ("beat");
			level.soundClock = Build.Clip ("clock");
			level.soundTP = Build.Clip ("teleport");
			level.soundShipy = Build.Clip ("spikes");
			level.soundStar = Build.Clip ("star");
			level.soundWin = Build.Clip ("win");

			characterControllerSurvive survive = player.AddComponent<characterControllerSurvive> ();
			survive.isControllable = true;
			survive.canvasPrefab = level.canvasPrefab;
			survive.smokeFx = level.smokeFx;
			survive.starFx = level.starFx;
			survive.soundSmile = Build.Clip ("smile");
			survive.soundExlpode = Build.Clip ("explode");

			player.AddComponent<levelsCharacterController> ();
			player.AddComponent<klalala> ();
			// Only a menu player gets characterMenuController, with control enabled; other callers
			// pass nothing and get the default false.
			if (menu) player.AddComponent<characterMenuController> ().isControllable = true;
			return player;
		}

		/// <summary>The outfit pieces (children named as the shop names them) and wearController.</summary>
		public static wearController Wear (GameObject player)
		{
			wearController wear = player.AddComponent<wearController> ();
			wear.heads = Pieces (player, "Heads", Heads);
			wear.faces = Pieces (player, "Faces", Faces);
			wear.bodys = Pieces (player, "Bodies", Bodies);
			// Torso and leg textures are empty arrays, not null, so code that loops over them sees
			// no entries.
			wear.torsos = new Texture[0];
			wear.legs = new Texture[0];
			wear.noneBody = Build.Mat ("noneBody", Color (1f, 1f, 1f));
			wear.fall = Build.Mat ("fall", Color (0.9f, 0.6f, 0.2f));
			wear.rambo = Build.Mat ("rambo", Color (0.3f, 0.4f, 0.2f));
			wear.black = Build.Mat ("black", Color (0f, 0f, 0f));
			wear.blue = Build.Mat ("blue", Color (0f, 0f, 1f));
			return wear;
		}

		static GameObject[] Pieces (GameObject player, string group, string[] names)
		{
			// Each group gets its own holder child under the player, named by the group, with one
			// child per name beneath it.
			GameObject holder = Build.Obj (group, player);
			GameObject[] pieces = new GameObject[names.Length];
			for (int i = 0; i < names.Length; i++) pieces[i] = Build.Obj (names[i], holder);
			return pieces;
		}

		/// <summary>
		/// Inside this class the name Color followed by arguments resolves to this method, which
		/// builds an opaque colour (alpha 1) from three channels for Wear.
		/// </summary>
		static Color Color (float r, float g, float b) { return new Color (r, g, b); }
	}
}
