/*
 * Drives the menu's sliding panels: each movable element has a pair of anchor objects and a
 * current target, and Update eases every element toward its current target each frame. Start looks
 * every object up by name, picks the initial targets and restores the saved outfit. The open and
 * close methods only reassign targets, using coroutines to stagger when each panel starts moving.
 * Outfit choices live in PlayerPrefs as working keys (headsPref, facePref, bodyPref) and snapshot
 * keys ending in Saved, copied one way when the shop opens and the other way on close and at
 * start.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class ShopMenu : MonoBehaviour {
	
	/// <summary>
	/// Each group of four fields follows one pattern: two anchor objects, the current target (one
	/// of the two) and the element that moves toward it.
	/// </summary>
	public GameObject playLeft;
	public GameObject playCenter;
	public GameObject currentPlay;
	public GameObject play;
	private AudioSource localAudioSource;
	
	
	public GameObject storyRight;
	public GameObject storyCenter;
	public GameObject currentStory;
	public GameObject story;
	
	public GameObject shopDown;
	public GameObject shopCenter;
	public GameObject currentShop;
	public GameObject shop;
	
	
	public GameObject boxDown;
	public GameObject boxCenter;
	public GameObject currentBox;
	public GameObject box;
	
	public GameObject shopMenuRight;
	public GameObject shopMenuCenter;
	public GameObject currentShopMenu;
	public GameObject shopMenu;
	
	public GameObject rankNamesLeft;
	public GameObject rankNamesCenter;
	public GameObject currentRankNames;
	public GameObject rankNames;
	
	public GameObject rankNamesScoresRight;
	public GameObject rankNamesScoresCenter;
	public GameObject currentRankNamesScores;
	public GameObject rankNamesScores;
	
	public GameObject rankBackDown;
	public GameObject rankBackCenter;
	public GameObject currentRankBack;
	public GameObject rankBack;
	
	public GameObject inappBackDown;
	public GameObject inappBackCenter;
	public GameObject currentInappBack;
	public GameObject inappBack;
	
	public GameObject playerLeft;
	public GameObject playerCenter;
	public GameObject currentPlayer;
	public GameObject player;
	
	
	public GameObject playerName;
	
	
	/// <summary>
	/// coins moves only along x toward posState; -150 is the closed position and 250 the open one.
	/// </summary>
	public RectTransform coins;
	public Text coinsText;
	public float posState;
	
	public AudioClip soundPick;
	
	public GameObject playerObject;
	/// <summary>
	/// Start does not look this up, so it must be assigned on the component; Start and openShop
	/// send Starter to its Shop.
	/// </summary>
	public GameObject shopObject;
	// Use this for initialization
	void Start () {
		
		// Every lookup uses GameObject.Find, which sees only active objects, so each named object
		// must be active when the scene starts.
		playerObject = GameObject.Find("Player(Clone)");
		
		rankNamesLeft = GameObject.Find("NamesMiddleLeft");
		rankNamesCenter = GameObject.Find("NamesMiddle");
		rankNames = GameObject.Find("Names");
		currentRankNames=rankNamesLeft;
		
		rankNamesScoresRight = GameObject.Find("NamesScoresRight");
		rankNamesScoresCenter = GameObject.Find("NamesScoresMiddle");
		rankNamesScores = GameObject.Find("NamesScores");
		currentRankNamesScores=rankNamesScoresRight;
		
		rankBackDown = GameObject.Find("BackShopDown");
		rankBackCenter = GameObject.Find("BackShopMiddle");
		rankBack = GameObject.Find("BackShop");
		currentRankBack=rankBackDown;
		
		inappBackDown = GameObject.Find("BackStoreDown");
		inappBackCenter = GameObject.Find("BackStoreMiddle");
		inappBack = GameObject.Find("BackStore");
		currentInappBack=inappBackDown;
		
		playLeft = GameObject.Find("playLeft");
		playCenter = GameObject.Find("playCenter");
		play = GameObject.Find("Play");
		currentPlay=playCenter;
		
		
		storyRight = GameObject.Find("storyRight");
		storyCenter = GameObject.Find("storyCenter");
		story = GameObject.Find("Story");
		currentStory=storyCenter;

		shopDown = GameObject.Find("shopDown");
		shopCenter = GameObject.Find("shopCenter");
		shop = GameObject.Find("Shop");
		currentShop=shopCenter;
		
		
		boxDown = GameObject.Find("boxDown");
		boxCenter = GameObject.Find("boxCenter");
		box = GameObject.Find("Box-1");
		currentBox=boxDown;
		
		shopMenuRight = GameObject.Find("shopMenuRight");
		shopMenuCenter = GameObject.Find("shopMenuCenter");
		shopMenu = GameObject.Find("shopMenu");
		currentShopMenu=shopMenuRight;
		
		playerLeft = GameObject.Find("playerLeft");
		playerCenter = GameObject.Find("playerCenter");
		player = GameObject.Find("playerPlatform");
		player.transform.position = playerCenter.transform.position;
		currentPlayer = playerCenter;
		// currentRankBack was already set from the BackShopDown object above, so this reassignment
		// moves nothing; closeShops looks BackShopDown up again before using it.
		rankBackDown = GameObject.Find("playerLeft");

		posState=-150;

		coinsText.text = PlayerPrefs.GetInt("coins").ToString();








		// Copies the saved outfit into the working keys, dropping any selection that was never
		// snapshotted, then has wearController reapply each slot.
		PlayerPrefs.SetString("headsPref",PlayerPrefs.GetString("headsPrefSaved"));
		PlayerPrefs.SetString("facePref",PlayerPrefs.GetString("facePrefSaved"));
		PlayerPrefs.SetString("bodyPref",PlayerPrefs.GetString("bodyPrefSaved"));
		
		playerObject.GetComponent<wearController>().SendMessage("headMethod");
		playerObject.GetComponent<wearController>().SendMessage("faceMethod");
		playerObject.GetComponent<wearController>().SendMessage("bodyMethod");
		
		
		shopObject.GetComponent<Shop>().SendMessage("Starter");
		
		// Sound effects play through the persistent Music object's AudioSource, so they share its
		// volume, including 0 when sound is off.
		localAudioSource = GameObject.Find("Music").GetComponent<DontDestroy>().GetComponent<AudioSource>();
		
		PlayerPrefs.Save();

	}
	// Update is called once per frame
	void Update () {
		// Lerp with t = Time.deltaTime * k covers a fixed share of the remaining distance each
		// frame: at 60 fps, k = 2 gives about 3.3% and k = 5 about 8.3%. Motion therefore slows
		// near the target and never lands on it exactly.
		play.transform.position = Vector3.Lerp(play.transform.position,currentPlay.transform.position,Time.deltaTime*2);
		story.transform.position = Vector3.Lerp(story.transform.position,currentStory.transform.position,Time.deltaTime*2);
		shop.transform.position = Vector3.Lerp(shop.transform.position,currentShop.transform.position,Time.deltaTime*5);
		shopMenu.transform.position = Vector3.Lerp(shopMenu.transform.position,currentShopMenu.transform.position,Time.deltaTime*5);
		player.transform.position = Vector3.Lerp(player.transform.position,currentPlayer.transform.position,Time.deltaTime*5);
		coins.position = Vector2.Lerp(coins.position,new Vector2(posState,coins.position.y),Time.deltaTime*2);
		rankNames.transform.position = Vector3.Lerp(rankNames.transform.position,currentRankNames.transform.position,Time.deltaTime*5);
		rankNamesScores.transform.position = Vector3.Lerp(rankNamesScores.transform.position,currentRankNamesScores.transform.position,Time.deltaTime*5);
		rankBack.transform.position = Vector3.Lerp(rankBack.transform.position,currentRankBack.transform.position,Time.deltaTime*5);
		inappBack.transform.position = Vector3.Lerp(inappBack.transform.position,currentInappBack.transform.position,Time.deltaTime*5);
		box.transform.position = Vector3.Lerp(box.transform.position, currentBox.transform.position, Time.deltaTime * 5);
	}

	public void openShop(){
		localAudioSource.PlayOneShot(soundPick,2);
		posState=250;
		
		// Snapshots the working outfit into the Saved keys before the shop can change it, so
		// closeShop has something to restore.
		PlayerPrefs.SetString("headsPrefSaved",PlayerPrefs.GetString("headsPref"));
		PlayerPrefs.SetString("facePrefSaved",PlayerPrefs.GetString("facePref"));
		PlayerPrefs.SetString("bodyPrefSaved",PlayerPrefs.GetString("bodyPref"));
		Debug.Log(PlayerPrefs.GetString("headsPrefSaved"));
		
		shopObject.GetComponent<Shop>().SendMessage("Starter");
		
		PlayerPrefs.Save();
		
		currentPlay = playLeft;
		currentStory = storyRight;
		// Play and story leave at once; openShops lowers the shop one second later and centres the
		// shop menu 0.3 s after that.
		StartCoroutine(openShops());
	}
	IEnumerator openShops(){
		yield return new WaitForSeconds(1);
		currentShop=shopDown;
		yield return new WaitForSeconds(0.3f);
		currentShopMenu = shopMenuCenter; 
	}
	public void closeShop(){
		// If a box is selected, the first close only clears that selection (currentBox set to 999
		// and currentBoxer re-run) and the shop stays open; a second call takes the else branch.
		if(GameObject.Find("Box-1").GetComponent<levelsController>().boxState){
			GameObject.Find("Box-1").GetComponent<levelsController>().boxState = false;
			GameObject.Find("Box-1").GetComponent<levelsController>().currentBox=999;
			GameObject.Find("Box-1").GetComponent<levelsController>().SendMessage("currentBoxer");

		} else {
			localAudioSource.PlayOneShot(soundPick,2.1f);
			
			// Restores the outfit from the snapshot, reverting anything tried on since openShop
			// unless the Saved keys were updated elsewhere.
			PlayerPrefs.SetString("headsPref",PlayerPrefs.GetString("headsPrefSaved"));
			PlayerPrefs.SetString("facePref",PlayerPrefs.GetString("facePrefSaved"));
			PlayerPrefs.SetString("bodyPref",PlayerPrefs.GetString("bodyPrefSaved"));
			
			playerObject.GetComponent<wearController>().SendMessage("headMethod");
			playerObject.GetComponent<wearController>().SendMessage("faceMethod");
			playerObject.GetComponent<wearController>().SendMessage("bodyMethod");
			
			PlayerPrefs.Save();
			
			posState=-150;
			StartCoroutine(closeShops());
		}
	}
	/// <summary>
	/// Runs in three stages. Every panel except shop, play and story heads home at once, the box
	/// selection resets after 0.3 s, and shop, play and story return after a further 0.5 s, 0.8 s
	/// in all.
	/// </summary>
	IEnumerator closeShops(){
		currentBox = boxDown;
		currentShopMenu = shopMenuRight;
		currentPlayer = playerCenter;
		
		rankBackDown = GameObject.Find("BackShopDown");
		rankBackCenter = GameObject.Find("BackShopMiddle");
		rankBack = GameObject.Find("BackShop");
		currentRankBack=rankBackDown;
		
		currentRankNames=rankNamesLeft;
		currentRankNamesScores=rankNamesScoresRight;

		currentInappBack = inappBackDown;
		yield return new WaitForSeconds(0.3f);


		GameObject.Find("Box-1").GetComponent<levelsController>().currentBox=999;
		GameObject.Find("Box-1").GetComponent<levelsController>().SendMessage("currentBoxer");

		yield return new WaitForSeconds(0.5f);
		currentShop=shopCenter;
		
		currentPlay = playCenter;
		currentStory = storyCenter;
	}
	public void openRank(){
		localAudioSource.PlayOneShot(soundPick,2.1f);
		
		// Hides the name entry once a playerName is stored; a missing key reads as empty and
		// leaves it visible.
		if(PlayerPrefs.GetString("playerName")!=string.Empty){
			playerName.gameObject.SetActive(false);
		}




		
		currentPlayer = playerLeft;
		currentPlay = playLeft;
		currentStory = storyRight;
		currentShop = shopDown;
		
		StartCoroutine(openRanks());
	}
	/// <summary>
	/// The rank panels wait 0.3 s so the menu items start moving out first.
	/// </summary>
	IEnumerator openRanks(){
		yield return new WaitForSeconds(0.3f);
		
		currentRankNames=rankNamesCenter;
		currentRankNamesScores=rankNamesScoresCenter;
		currentRankBack=rankBackCenter;
	}
	public void openBox(){
		localAudioSource.PlayOneShot(soundPick,2.1f);
		
		currentPlayer = playerLeft;
		currentPlay = playLeft;
		currentStory = storyRight;
		currentShop = shopDown;
		
		StartCoroutine(openBoxs());
	}
	IEnumerator openBoxs(){
		yield return new WaitForSeconds(0.3f);
		
		currentBox = boxCenter;
	}
	/// <summary>
	/// Unlike openInAppShops, this moves only play and story and plays the click at volume 0.1;
	/// both finish through openInappShop.
	/// </summary>
	public void openInAppShop(){
		localAudioSource.PlayOneShot(soundPick,0.1f);

		currentPlay = playLeft;
		currentStory = storyRight;
		
		StartCoroutine(openInappShop());
	}
	IEnumerator openInappShop(){
		yield return new WaitForSeconds(0.3f);
		
		currentInappBack=inappBackCenter;
	}
	public void openInAppShops(){
		localAudioSource.PlayOneShot(soundPick,2.1f);
		
		currentPlayer = playerLeft;
		currentPlay = playLeft;
		currentStory = storyRight;
		currentShop = shopDown;
		
		StartCoroutine(openInappShop());
	}

}
