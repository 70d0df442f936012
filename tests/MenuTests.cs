/*
 * Loads the menu scenes and drives them by clicking named methods on named objects, then checks
 * panel positions, visibility, labels, textures and stored PlayerPrefs. Positions are compared
 * with Near, which allows a tolerance, and visibility with Shown, which counts an object as hidden
 * whenever any parent is inactive. Prefs stored before Load give a test its starting save, such as
 * owned items or a sound setting. Most tests end by asserting that no engine errors were counted.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
	/// <summary>The splash, the menu "qby" (panels, shop, level select, sound, store, decorations)
	/// and the hopping menu character of "Menu-Box1".</summary>
	public class MenuTests : Play
	{
		static float X (string name) { return Obj (name).transform.position.x; }
		static float Y (string name) { return Obj (name).transform.position.y; }
		/// <summary>
		/// The default allowed gap is 5 either way: Near (1200, 1196) passes and Near (1200, 1206)
		/// fails.
		/// </summary>
		static void Near (float expected, float actual, float by = 5) { Assert.InRange (actual, expected - by, expected + by); }
		static bool Shown (string name) { return Obj (name).activeInHierarchy; }
		/// <summary>
		/// Looks only at direct children; a missing name makes .gameObject throw a
		/// NullReferenceException.
		/// </summary>
		static GameObject Piece (string holder, string name) { return Obj (holder).transform.FindChild (name).gameObject; }

		[Fact]
		public void LogoLoadsTheMenuAfterASplash ()
		{
			Load ("Logo");
			// The splash shows at 0.1 s and by 0.3 s the menu qby is loaded; a fresh save shows
			// 150 coins.
			Do ("wait 0.1");
			Assert.Equal ("Logo", Application.loadedLevelName);
			Assert.True (Shown ("logotype"));
			Do ("wait 0.2");
			Assert.Equal ("qby", Application.loadedLevelName);
			Do ("wait 0.5");
			Assert.Equal ("150", TextOf ("coinsText"));
			Assert.Equal (0, Engine.ErrorCount);
		}

		[Fact]
		public void MenuButtonsSlideThePanelsToTheirAnchors ()
		{
			Load ("qby");
			Do ("wait 0.5", "click Canvas openShop", "wait 0.5");
			// Half a second in, Play is already off to the left while shopMenu is still near 1200,
			// so the panels slide rather than jump.
			Assert.True (X ("Play") < -100);
			Near (1200, X ("shopMenu"));
			Do ("wait 5");
			Near (-800, X ("Play"));
			Near (800, X ("Story"));
			Near (-1400, Y ("Shop"));
			Near (0, X ("shopMenu"));
			Near (250, X ("coins"));
			Do ("click Canvas closeShop", "wait 5");
			Near (0, X ("Play"));
			Near (-400, Y ("Shop"));
			Near (1200, X ("shopMenu"));
			Near (-150, X ("coins"));
			Do ("click Canvas openRank", "wait 5");
			Near (0, X ("Names"));
			Near (300, X ("NamesScores"));
			Near (-300, Y ("BackShop"));
			Near (-800, X ("playerPlatform"));
			// closeShop also closes the rank view before the in-app store opens.
			Do ("click Canvas closeShop", "wait 5", "click Canvas openInAppShops", "wait 5");
			Near (-1200, X ("Names"));
			Near (0, Y ("BackStore"));
			Near (-1400, Y ("Shop"));
			Assert.Equal (0, Engine.ErrorCount);
		}

		[Fact]
		public void ShopBuysWearsAndCloseRestoresTheWornOutfit ()
		{
			Load ("qby");
			Do ("wait 0.5");
			Assert.Equal ("OK", TextOf ("headBuyText"));
			Assert.True (Shown ("AndroHead"));
			Do ("click Canvas openShop", "wait 2", "click shopMenu changeItemRight");
			// Browsing right shows the next head's price and wears it for preview in place of
			// AndroHead.
			Assert.Equal ("100", TextOf ("headBuyText"));
			Assert.True (Shown ("Cylinder"));
			Assert.False (Shown ("AndroHead"));
			Do ("click shopMenu pushButtonBuy");
			Assert.Equal ("OK", TextOf ("headBuyText"));
			// Buying the 100-coin head leaves 150 - 100 = 50 coins.
			Assert.Equal ("50", TextOf ("coinsText"));
			Do ("click shopMenu changeItemRight");
			Assert.True (Shown ("Mushhead"));
			// Closing the shop drops the unbought Mushhead preview and puts the bought Cylinder
			// back on.
			Do ("click Canvas closeShop", "wait 2");
			Assert.True (Shown ("Cylinder"));
			Assert.False (Shown ("Mushhead"));
			Assert.Equal (50, PlayerPrefs.GetInt ("coins"));
			Assert.Equal (1, PlayerPrefs.GetInt ("CylinderBuyed"));
			Assert.Equal ("Cylinder", PlayerPrefs.GetString ("headsPrefSaved"));
			Assert.Equal (0, Engine.ErrorCount);
		}

		[Fact]
		public void LevelSelectOpensABoxAndStartsItsLevel ()
		{
			Load ("qby");
			Do ("wait 0.5");
			Assert.False (Shown ("Level1"));
			Do ("click Canvas openBox", "wait 2");
			Near (0, Y ("Box-1"));
			Do ("click Box-1 openLevels 1");
			Assert.True (Shown ("Level11"));
			Assert.False (Shown ("Level1"));
			Assert.Equal (0, Engine.ErrorCount);
			// startLevel 12 both stores 12 as levelToLoad and loads the template scene.
			Do ("click Box-1 startLevel 12");
			Assert.Equal ("NewLevelTemplate", Application.loadedLevelName);
			Assert.Equal (12, PlayerPrefs.GetInt ("levelToLoad"));
		}

		[Fact]
		public void SoundButtonTogglesIconMusicAndPref ()
		{
			// With isSoundsEnabled stored as 1 the menu starts muted, with the noSnd icon and
			// volume 0; each click flips the icon, the volume (0.3 or 0) and the pref.
			Stored (("isSoundsEnabled", 1));
			Load ("qby");
			Do ("wait 0.5");
			AudioSource music = Obj ("Music").GetComponent<AudioSource> ();
			Assert.Equal ("noSnd", Obj ("Sounds").GetComponent<RawImage> ().texture.name);
			Assert.Equal (0f, music.volume);
			Do ("click Sounds soundControllerPlay");
			Assert.Equal ("snd", Obj ("Sounds").GetComponent<RawImage> ().texture.name);
			Assert.Equal (0.3f, music.volume);
			Assert.Equal (0, PlayerPrefs.GetInt ("isSoundsEnabled"));
			Do ("click Sounds soundControllerPlay");
			Assert.Equal ("noSnd", Obj ("Sounds").GetComponent<RawImage> ().texture.name);
			Assert.Equal (0f, music.volume);
			Assert.Equal (1, PlayerPrefs.GetInt ("isSoundsEnabled"));
			Assert.Equal (0, Engine.ErrorCount);
		}

		[Fact]
		public void MenuCharacterHopsAlongTheCubesAndTheCameraFollows ()
		{
			Load ("Menu-Box1");
			Do ("wait 0.5");
			GameObject player = GameObject.Find ("Player(Clone)");
			Assert.False (player.GetComponent<characterControllerLevel> ().enabled);
			Assert.False (player.GetComponent<characterControllerSurvive> ().enabled);
			Assert.True (Shown ("finger1") || Shown ("finger2"));
			// Right, Right, Left ends the player at x 3, with the camera following to the same x;
			// two more Lefts bring it back to x 0.
			Do ("press Right", "wait 0.5", "press Right", "wait 0.5", "press Left", "wait 3");
			Near (3, player.transform.position.x, 0.1f);
			Near (3, X ("Main Camera"), 0.1f);
			Near (9, Y ("Main Camera"), 0.1f);
			Near (-50, X ("coins"), 1);
			Do ("press Left", "wait 0.5", "press Left", "wait 0.5");
			Near (0, player.transform.position.x, 0.1f);
			Assert.Equal (0, Engine.ErrorCount);
		}

		[Fact]
		public void MenuDecorationsMove ()
		{
			Load ("qby");
			Do ("wait 0.1");
			string fps = Engine.GuiLabel (Obj ("FPS"));
			Assert.StartsWith ("FPS = ", fps);
			// "FPS = " is six characters, so Substring (6) is the number, parsed invariantly and
			// expected within 0.01 of 60.
			Near (60, float.Parse (fps.Substring (6), System.Globalization.CultureInfo.InvariantCulture), 0.01f);
			Assert.True (Obj ("Star").GetComponent<Animation> ().playing == "Star");
			Assert.Equal (WrapMode.Loop, Obj ("Star").GetComponent<Animation> ().wrapMode);
			RawImage badge = Obj ("newBadge").GetComponent<RawImage> (), video = Obj ("videoButton").GetComponent<RawImage> ();
			Assert.False (badge.enabled);
			Assert.Equal ("video1", video.texture.name);
			// Within half a second the badge turns on and the video and share buttons switch to
			// their second textures.
			Do ("wait 0.5");
			Assert.True (badge.enabled);
			Assert.Equal ("video2", video.texture.name);
			Assert.Equal ("share2", Obj ("shareButton").GetComponent<RawImage> ().texture.name);
			// A tilt of 0.5 moves the layers by different distances: Mountains 1, Trees 3, Clouds
			// 5.
			Do ("tilt 0.5 0", "wait 3");
			Near (1, X ("Mountains"), 0.05f);
			Near (3, X ("Trees"), 0.05f);
			Near (5, X ("Clouds"), 0.05f);
			Assert.Equal (0, Engine.ErrorCount);
		}

		[Fact]
		public void MenuOpensTheStoreWindow ()
		{
			Load ("qby");
			Do ("wait 0.1");
			// The store window logs its line on load, within 0.1 s.
			Assert.True (Logged ("[store] example window opened"));
			Assert.Equal (0, Engine.ErrorCount);
		}

		[Fact]
		public void ShopLabelsFollowOwnershipAndWornItemAndShortCoinsOnlyWarn ()
		{
			Load ("qby");
			Do ("wait 0.5", "click Canvas openShop", "wait 2");
			Assert.Equal ("OK", TextOf ("faceBuyText"));
			Assert.False (Shown ("faceLeftArrow"));
			// At the first face the left arrow is hidden; one step right shows it along with the
			// price 100.
			Do ("click shopMenu changeItemRightFace");
			Assert.True (Shown ("faceLeftArrow"));
			Assert.Equal ("100", TextOf ("faceBuyText"));
			// After buying, going back left shows WEAR for the owned face that is not worn;
			// pressing buy wears it, the label becomes OK and none is saved as the face.
			Do ("click shopMenu pushButtonBuyFace", "click shopMenu changeItemLeftFace");
			Assert.Equal ("WEAR", TextOf ("faceBuyText"));
			Do ("click shopMenu pushButtonBuyFace");
			Assert.Equal ("OK", TextOf ("faceBuyText"));
			Assert.Equal ("none", PlayerPrefs.GetString ("facePrefSaved"));
			// Pressing buy on the worn face changes nothing, and coins stay at 150 - 100 = 50.
			Do ("click shopMenu pushButtonBuyFace");
			Assert.Equal ("none", PlayerPrefs.GetString ("facePrefSaved"));
			Assert.Equal (50, PlayerPrefs.GetInt ("coins"));

			// Nine steps right reach the last body, where the right arrow hides.
			for (int i = 0; i < 9; i++) Do ("click shopMenu changeItemRightBody");
			Assert.False (Shown ("bodyRightArrow"));
			Assert.Equal ("100", TextOf ("bodyBuyText"));
			// At 100 with only 50 coins, the buy only flashes notEnoughText in red, which fades to
			// alpha 0 within about a second; nothing is bought.
			Do ("click shopMenu pushButtonBuyBody", "wait 0.1");
			Color warning = Obj ("notEnoughText").GetComponent<Text> ().color;
			Assert.True (warning.a > 0.5f && warning.r == 1f);
			Do ("wait 1");
			Assert.True (Obj ("notEnoughText").GetComponent<Text> ().color.a <= 0);
			Assert.Equal ("100", TextOf ("bodyBuyText"));
			Assert.Equal (50, PlayerPrefs.GetInt ("coins"));
			Assert.Equal (0, PlayerPrefs.GetInt ("ShSwBuyed"));
			Assert.Equal (0, Engine.ErrorCount);
		}

		[Fact]
		public void SavedOutfitIsWornOnBothModelsWhateverWasLastBrowsed ()
		{
			// headsPref and bodyPref hold the last browsed items, while the saved Cylinder and
			// Fall are what the menu heads and the model wear.
			Stored (("FirstLaunch", 1), ("coins", 70), ("CylinderBuyed", 1), ("FallBuyed", 1), ("headsPrefSaved", "Cylinder"),
				("headsPref", "Mushhead"), ("facePrefSaved", "none"), ("bodyPrefSaved", "Fall"), ("bodyPref", "Rambo"));
			Load ("qby");
			Do ("wait 0.5");
			Assert.True (Piece ("MenuHeads", "Cylinder").activeSelf);
			Assert.False (Piece ("MenuHeads", "Mushhead").activeSelf);
			Assert.Equal ("fall", Piece ("MenuModel", "MicroMale").GetComponent<Renderer> ().material.name);
			Assert.True (Shown ("Cylinder"));
			Assert.True (Shown ("Fall"));
			Assert.Equal ("OK", TextOf ("headBuyText"));
			Assert.Equal ("70", TextOf ("coinsText"));
			Assert.Equal (0, Engine.ErrorCount);
		}

		[Fact]
		public void CloseWithABoxOpenOnlyClosesTheBox ()
		{
			Load ("qby");
			Do ("wait 0.5", "click Canvas openBox", "wait 2", "click Box-1 openLevels 2");
			Assert.True (Shown ("Level21"));
			// With a box open, the first closeShop only hides its levels: Box-1 stays at 0 and
			// Play stays near -800; the second slides both home.
			Do ("click Canvas closeShop", "wait 2");
			Assert.False (Shown ("Level21"));
			Near (0, Y ("Box-1"));
			Near (-800, X ("Play"), 50);
			Do ("click Canvas closeShop", "wait 5");
			Near (-1400, Y ("Box-1"));
			Near (0, X ("Play"));
			Assert.Equal (0, Engine.ErrorCount);
		}

		[Fact]
		public void MusicIsKeptOnceWithItsVolumeWhenTheMenuLoadsAgain ()
		{
			Load ("qby");
			Do ("wait 0.5", "click Sounds soundControllerPlay");
			GameObject music = Obj ("Music");
			// Reloading qby keeps the same Music object, and its muted volume and icon carry over.
			Engine.LoadScene ("qby");
			Do ("wait 0.5");
			Assert.Same (music, GameObject.Find ("Music"));
			Assert.Equal (0f, music.GetComponent<AudioSource> ().volume);
			Assert.Equal ("noSnd", Obj ("Sounds").GetComponent<RawImage> ().texture.name);
			// Find skips objects that are not active in the hierarchy, so an inactive Music is not
			// found.
			music.SetActive (false);
			Assert.Null (GameObject.Find ("Music"));
			music.SetActive (true);
			// A fresh save starts with sound on: the first click muted it, so this click restores
			// 0.3.
			Do ("click Sounds soundControllerPlay");
			Assert.Equal (0.3f, music.GetComponent<AudioSource> ().volume);
			Assert.Equal (0, Engine.ErrorCount);
		}
	}
}
