/*
 * Builds the logo scene and both menu scenes. Menu lays out the main menu canvas. Panel creates
 * each panel with its pair of named anchors, and LevelBoxes fills the level panel. ShopPanel and
 * Carousel build the shop and wire it through ShopMenu and Shop, MenuModel dresses the Play
 * panel's character, and Decorations adds the background and buttons. MenuBox builds a straight
 * row of linked cubes that leveController plays on, using the menu variant of the player prefab.
 */
using System.Reflection;
using Soomla.Store.Example;
using UnityEngine;
using UnityEngine.UI;

namespace Host
{
	public static partial class Scenes
	{
		static void Logo ()
		{
			GameObject canvas = Build.Ui ("Logo");
			canvas.AddComponent<tallemexLogo> ().logotype = Build.Image ("logotype", canvas, Build.Tex ("tallemexLogo")).gameObject;
		}

		/// <summary>"qby": the main menu panels and their anchors (ShopMenu), the cosmetic shop, the
		/// level boxes, the sound button, the in-app store and the menu decorations.</summary>
		static void Menu ()
		{
			Build.Music ();
			GameObject canvas = Build.Ui ("Canvas");
			ShopMenu menu = canvas.AddComponent<ShopMenu> ();
			GameObject coins = Build.Ui ("coins", canvas, -150, 300);
			// ShopMenu keeps the coins object's RectTransform, and the coin count label is a child
			// of it, so both sit at (-150, 300).
			menu.coins = coins.GetComponent<RectTransform> ();
			menu.coinsText = Build.Label ("coinsText", coins, "0");
			menu.playerName = Build.Label ("playerName", canvas).gameObject;
			menu.soundPick = Build.Clip ("pick");

			// Each call gives the panel name, then the anchor it starts on with its position, then
			// the other anchor; Names starts off screen left at -1200 and its other anchor is at
			// 0.
			Panel (canvas, "Names", "NamesMiddleLeft", -1200, 100, "NamesMiddle", 0, 100);
			Panel (canvas, "NamesScores", "NamesScoresRight", 1400, 100, "NamesScoresMiddle", 300, 100);
			Panel (canvas, "BackShop", "BackShopDown", 0, -1400, "BackShopMiddle", 0, -300);
			// Only the store panel also carries the store example's Example component.
			Panel (canvas, "BackStore", "BackStoreDown", 0, -1400, "BackStoreMiddle", 0, 0).AddComponent<Example> ();
			GameObject play = Panel (canvas, "Play", "playCenter", 0, 0, "playLeft", -800, 0);
			GameObject story = Panel (canvas, "Story", "storyCenter", 0, -200, "storyRight", 800, -200);
			Build.Ui ("arcadeButton", story).AddComponent<levelManager> ();
			Panel (canvas, "Shop", "shopCenter", 0, -400, "shopDown", 0, -1400);
			// LevelBoxes and ShopPanel build inside the objects Panel returns, so their contents
			// move with those panels.
			LevelBoxes (Panel (canvas, "Box-1", "boxDown", 0, -1400, "boxCenter", 0, 0));
			menu.shopObject = ShopPanel (Panel (canvas, "shopMenu", "shopMenuRight", 1200, 0, "shopMenuCenter", 0, 0), menu.coinsText);
			GameObject platform = Panel (canvas, "playerPlatform", "playerCenter", 0, 150, "playerLeft", -800, 150);
			// The platform character is a plain object tagged Player, not an instance of the
			// player prefab; it only gets the model and the outfit from Prefabs.Wear.
			GameObject player = Build.Obj ("Player(Clone)", platform);
			player.tag = "Player";
			Build.Obj ("MicroMale", player).AddComponent<SkinnedMeshRenderer> ();
			Prefabs.Wear (player);

			GameObject sounds = Build.Image ("Sounds", canvas).gameObject;
			// Image takes no position, so the sound button is moved to (450, 300) after it is
			// created.
			sounds.transform.localPosition = new Vector3 (450, 300, 0);
			soundController sound = sounds.AddComponent<soundController> ();
			sound.snd = Build.Tex ("snd");
			sound.noSnd = Build.Tex ("noSnd");
			MenuModel (play);
			Decorations (canvas);
		}

		// A panel that ShopMenu eases between two anchors; it starts on the first one.
		static GameObject Panel (GameObject canvas, string name, string start, float x0, float y0, string other, float x1, float y1)
		{
			// Both anchors are siblings of the panel under the canvas, not its children, so moving
			// the panel leaves them in place.
			Build.Ui (start, canvas, x0, y0);
			Build.Ui (other, canvas, x1, y1);
			return Build.Ui (name, canvas, x0, y0);
		}

		// Ten boxes of ten level buttons; Box-1 shows one box at a time and starts a level.
		static void LevelBoxes (GameObject panel)
		{
			levelsController levels = panel.AddComponent<levelsController> ();
			levels.boxes = new GameObject[10];
			for (int b = 0; b < 10; b++) {
				// Box b holds levels 10b+1 to 10b+10, so Box3Levels (b = 2) labels Level21 to
				// Level30; all ten boxes are created here.
				levels.boxes[b] = Build.Ui ("Box" + (b + 1) + "Levels", panel);
				for (int l = b * 10 + 1; l <= b * 10 + 10; l++)
					Build.Label ("Level" + l, levels.boxes[b], l.ToString ());
			}
		}

		// The shop panel: three carousels (heads, faces, bodies) with their arrows, item pictures,
		// buy buttons and labels, the not-enough warning and every item's picture.
		static GameObject ShopPanel (GameObject panel, Text coinsText)
		{
			Shop shop = panel.AddComponent<Shop> ();
			shop.coinsText = coinsText;
			Text warning = Build.Label ("notEnoughText", panel, "NOT ENOUGH COINS");
			// The warning is red with alpha 0, so it starts invisible although its text is set.
			warning.color = new Color (1f, 0f, 0f, 0f);
			shop.notEnoughText = warning.gameObject;
			// Reflection gives every public field of exact type Texture a blank texture named
			// after the field; fields of other types, such as texture arrays, are skipped.
			foreach (FieldInfo f in typeof (Shop).GetFields ())
				if (f.FieldType == typeof (Texture)) f.SetValue (shop, Build.Tex (f.Name));

			// The index order Carousel returns is what maps each object to its Shop field, so
			// changing that order changes the wiring of all three blocks.
			GameObject[] s = Carousel (panel, "head", 200);
			shop.canvasHeadLeft = s[0]; shop.canvasHeadMiddle = s[1]; shop.canvasHeadRight = s[2];
			shop.left = s[3]; shop.leftbh = s[4]; shop.right = s[5]; shop.rightbh = s[6];
			shop.headButtonToBuy = s[7]; shop.headButtonToBuyText = s[8];
			s = Carousel (panel, "face", 0);
			shop.canvasFaceLeft = s[0]; shop.canvasFaceMiddle = s[1]; shop.canvasFaceRight = s[2];
			shop.leftFace = s[3]; shop.leftbhFace = s[4]; shop.rightFace = s[5]; shop.rightbhFace = s[6];
			shop.faceButtonToBuy = s[7]; shop.faceButtonToBuyText = s[8];
			s = Carousel (panel, "body", -200);
			shop.canvasBodyLeft = s[0]; shop.canvasBodyMiddle = s[1]; shop.canvasBodyRight = s[2];
			shop.leftBody = s[3]; shop.leftbhBody = s[4]; shop.rightBody = s[5]; shop.rightbhBody = s[6];
			shop.bodyButtonToBuy = s[7]; shop.bodyButtonToBuyText = s[8];
			return panel;
		}

		// Slots left, middle, right (each holding its picture), the left and right arrows with their
		// backgrounds, the buy button and its label.
		static GameObject[] Carousel (GameObject panel, string kind, float y)
		{
			GameObject[] s = new GameObject[9];
			string[] slots = { "Left", "Middle", "Right" };
			for (int i = 0; i < 3; i++) {
				// Slots land at x -200, 0 and 200; the arrow backgrounds share the side slots'
				// positions, and the arrows sit further out at -350 and 350.
				s[i] = Build.Ui (kind + slots[i], panel, 200 * i - 200, y);
				Build.Image (kind + slots[i] + "Image", s[i]);
			}
			s[3] = Build.Ui (kind + "LeftArrow", panel, -350, y);
			s[4] = Build.Ui (kind + "LeftBack", panel, -200, y);
			s[5] = Build.Ui (kind + "RightArrow", panel, 350, y);
			s[6] = Build.Ui (kind + "RightBack", panel, 200, y);
			// The buy button sits 80 below its row with a yellow mesh, and its label is a child
			// that starts at 100.
			s[7] = Build.Ui (kind + "Buy", panel, 0, y - 80);
			Build.Mesh (s[7], new Color (0.97f, 0.81f, 0.29f));
			s[8] = Build.Label (kind + "BuyText", s[7], "100").gameObject;
			return s;
		}

		// The character on the Play panel, wearing the saved outfit.
		static void MenuModel (GameObject play)
		{
			// The model is a child of the Play panel, 80 above its origin, so it moves with the
			// panel.
			GameObject model = Build.Obj ("MenuModel", play, 0, 80);
			Build.Obj ("MicroMale", model).AddComponent<SkinnedMeshRenderer> ();
			// Heads and faces use the same name lists as Prefabs.Wear, so their indices match the
			// player's pieces; only these two piece lists are given here.
			wearControllerMenu wear = model.AddComponent<wearControllerMenu> ();
			wear.heads = Pieces (model, "MenuHeads", Prefabs.Heads);
			wear.faces = Pieces (model, "MenuFaces", Prefabs.Faces);
			wear.torsos = new Texture[0];
			wear.legs = new Texture[0];
			wear.noneBody = Build.Mat ("noneBody", new Color (1f, 1f, 1f));
			wear.fall = Build.Mat ("fall", new Color (0.9f, 0.6f, 0.2f));
			wear.rambo = Build.Mat ("rambo", new Color (0.3f, 0.4f, 0.2f));
		}

		/// <summary>
		/// Works like Prefabs.Pieces, which is private there: a holder named by the group under the
		/// model, with one child per name in list order.
		/// </summary>
		static GameObject[] Pieces (GameObject model, string group, string[] names)
		{
			GameObject holder = Build.Obj (group, model);
			GameObject[] pieces = new GameObject[names.Length];
			for (int i = 0; i < names.Length; i++) pieces[i] = Build.Obj (names[i], holder);
			return pieces;
		}

		static void Decorations (GameObject canvas)
		{
			GameObject background = Build.Obj ("Background");
			AcParallax parallax = background.AddComponent<AcParallax> ();
			parallax.Android = true;
			// Scene items are grouped by depth: mountains at z 30 with parallax 0.1, and hills at
			// 20 and trees at 10 together with 0.3; the UI clouds use 0.2.
			parallax.ItemGroups = new AcParallax.ItemsList[] {
				new AcParallax.ItemsList { Items = new Transform[] { Build.Obj ("Mountains", background, 0, 0, 30).transform }, Parallax = 0.1f },
				new AcParallax.ItemsList { Items = new Transform[] { Build.Obj ("Hills", background, 0, 0, 20).transform,
					Build.Obj ("Trees", background, 0, 0, 10).transform }, Parallax = 0.3f } };
			parallax.ItemsUI = new AcParallax.ItemList[] { new AcParallax.ItemList { Items = Build.Ui ("Clouds", canvas, 0, 400).transform, Parallax = 0.2f } };

			Build.Image ("newBadge", canvas, Build.Tex ("new")).gameObject.AddComponent<zuperAnimaciya> ();
			videoButton video = Build.Image ("videoButton", canvas).gameObject.AddComponent<videoButton> ();
			video.texture1 = Build.Tex ("video1");
			video.texture2 = Build.Tex ("video2");
			shareButtonScp share = Build.Image ("shareButton", canvas).gameObject.AddComponent<shareButtonScp> ();
			share.texture1 = Build.Tex ("share1");
			share.texture2 = Build.Tex ("share2");
			GameObject star = Build.Ui ("Star", canvas, 0, 350);
			star.AddComponent<Animation> ();
			// starAnimate receives a clip named Star, and the same object carries the Animation
			// component.
			star.AddComponent<starAnimate> ().Star = new AnimationClip { name = "Star" };
			Build.Obj ("FPS").AddComponent<fpsC> ();
		}

		/// <summary>"Menu-Box1": a row of cubes the menu character hops along, the arcade hint and
		/// a camera following the character.</summary>
		static void MenuBox ()
		{
			Build.Music ();
			GameObject canvas = Build.Ui ("Canvas");
			GameObject coins = Build.Ui ("coins", canvas, 0, 300);
			coins.AddComponent<UIAnimate> ().coins = coins.GetComponent<RectTransform> ();
			Build.Label ("coinText", coins, "0");
			Build.Label ("x1", canvas, "1");
			Build.Ui ("pauseButton", canvas);

			// Cubes are 3 apart along x, from 0 to 57. They are named q1 to q20 while their index
			// runs 0 to 19. Each one links left and right to its neighbours, so q1 has no left and
			// q20 no right.
			GameObject[] cubes = new GameObject[20];
			for (int i = 0; i < cubes.Length; i++) {
				cubes[i] = Build.Obj ("q" + (i + 1), null, 3 * i);
				Build.Mesh (cubes[i], TileColor);
				nearestCubes tile = cubes[i].AddComponent<nearestCubes> ();
				if (i > 0) {
					tile.left = cubes[i - 1];
					cubes[i - 1].GetComponent<nearestCubes> ().right = cubes[i];
				}
			}
			GameObject[] phones = new GameObject[4];
			for (int i = 0; i < phones.Length; i++) {
				// Phones sit at x 0, 15, 30 and 45.
				phones[i] = Build.Obj ("phone" + (i + 1), null, 15 * i, -5, 15);
				Build.Mesh (phones[i], new Color (1f, 1f, 1f));
			}
			Build.Mesh (Build.Obj ("cHint", null, 0, -2, 5), new Color (1f, 1f, 1f));
			Build.Mesh (Build.Obj ("qHint", null, 0, -2, 4), new Color (1f, 1f, 1f));
			Build.Obj ("playerHere", null, 0, 2, 0);

			GameObject controller = Build.Obj ("enemyController");
			hints hint = controller.AddComponent<hints> ();
			hint.finger1 = Build.Ui ("finger1", canvas, 100, -200);
			hint.finger2 = Build.Ui ("finger2", canvas, -100, -200);
			hint.fingerText = Build.Label ("fingerText", canvas, "SWIPE TO JUMP").gameObject;
			leveController level = controller.AddComponent<leveController> ();
			level.cubes = cubes;
			level.cubesPhone = phones;
			// winCount equals the 20 cubes in the row.
			level.winCount = cubes.Length;
			// menu: true adds characterMenuController to this player prefab, which the puzzle and
			// arcade prefabs lack.
			level.playerPrefab = Prefabs.Player (menu: true);

			Build.Obj ("Main Camera", null, 0, 9, -20).AddComponent<cameraMenu> ();
		}
	}
}
