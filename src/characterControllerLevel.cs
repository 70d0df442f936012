/*
 * Runs the player on a grid of cubes. Keyboard buttons and the public input methods each pick a
 * neighbouring cube from nearestCubes, and the moveCharacter coroutine performs the hop: it fires
 * spikes, drops or raises trap cubes, follows teleporters and flips the landed cube's colour to
 * count scored cubes. Update reads the State field every frame to set the Animator and ease the
 * character to 1.2 units above currentCube. isControllable and isMoved gate all input, so only one
 * move runs at a time. Death, win and pause all reuse one result window, and uiLoseWindow also
 * records the best star count in PlayerPrefs when not paused.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityStandardAssets.ImageEffects;

public class characterControllerLevel : MonoBehaviour {

	/// <summary>
	/// Cube the character stands on; moveCharacter switches it to the target before the landing
	/// bounce and colour change run.
	/// </summary>
	public GameObject currentCube;
	private Animator anim;
	public bool isControllable;
	/// <summary>
	/// True while moveCharacter is running; every input path refuses a new move until it is cleared
	/// at the end of the hop.
	/// </summary>
	public bool isMoved;
	public bool imDead;
	public bool gameStart;
	public bool pause;
	private bool isTelepoted;
	public GameObject uiLose;
	public GameObject uiWin;
	public GameObject uiRepeat;
	public GameObject uiMenu;
	public GameObject uiVideo;
	public GameObject uiResume;
	public GameObject pauseButton;
	public GameObject uiShare;
	public GameObject uiRate;
	private GameObject star1;
	private GameObject star2;
	private GameObject star3;
	public Text scoreText;
	public Text coinText;
	public leveController multiplier;
	/// <summary>
	/// Stars picked up this attempt; the result window reads it to choose how many stars to show
	/// and whether to update the saved best.
	/// </summary>
	public int starsCollected = 0;
	private AudioSource localAudioSource;
	public AudioClip soundCherry;
	public AudioClip soundJump;
	public AudioClip soundCoin;
	public AudioClip soundDie;
	public AudioClip soundBeat;
	public AudioClip soundClock;
	public AudioClip soundTP;
	public AudioClip soundShipy;
	public AudioClip soundStar;
	public AudioClip soundWin;
	public GameObject mainCamera;
	public GameObject mainCamera2;
	public GameObject canvasPrefab;
	public GameObject smokeFx;
	public GameObject smileFx;
	public GameObject tntFx;
	public GameObject starFx;
	public GameObject cherryFx;
	public GameObject clockFx;
	public GameObject tpFxPrefab;
	public GameObject tpFxPrefabDown;
	/// <summary>
	/// XCube-tagged cubes, gathered once in delayedStart; landing on an untrapped cube toggles each
	/// of them up or down.
	/// </summary>
	private GameObject[] untrapper;
	/// <summary>
	/// Both colours are overwritten in Start; moveCharacter compares a cube's material colour
	/// against winColor to decide whether a landing scores or unscores it.
	/// </summary>
	public Color loseColor;
	public Color winColor;
	public bool cherryUsed;
	/// <summary>
	/// Defaults to Idle; Update turns it into the Animator's State integer and keeps the character
	/// easing onto currentCube in every state.
	/// </summary>
	private State statement;
	public int thisLevel;

	public int score = 0;
	/// <summary>
	/// Number of visible cubes currently in winColor, kept by moveCharacter and shown in realScore.
	/// </summary>
	private int scoredButtons = 0;
	private Text realScore;
	/// <summary>
	/// Direction of the last accepted move: 1 bottom, 2 top, 3 right, 4 left.
	/// </summary>
	public int lastSide;
	public int isColored = 0;

	private Transform music;
	/// <summary>
	/// Caches scene objects by name and hides the result window. GameObject.Find returns only
	/// active objects, so every UI element must be found here before it is deactivated.
	/// </summary>
	void Start () {
		StartCoroutine (delayedStart ());

		music = GameObject.Find ("Music").transform;
		localAudioSource = GameObject.Find ("Music").GetComponent<DontDestroy> ().GetComponent<AudioSource> ();
		realScore = GameObject.Find ("realScore").GetComponent<Text> ();
		realScore.text = scoredButtons<10 ? scoredButtons.ToString() : scoredButtons.ToString();
		// Resets time in case a previous scene or pause left it at 0.
		Time.timeScale = 1f;
		cherryFx.SetActive (false);
		clockFx.SetActive (false);
		winColor = new Color(0.01568628f, 0.4862745f, 0.9490196f, 1);
		loseColor = new Color(0.5372549f, 0.8509804f, 1f, 1);
		anim = GetComponent<Animator> ();
		star1 = GameObject.Find ("Star1");
		star2 = GameObject.Find ("Star2");
		star3 = GameObject.Find ("Star3");
		pauseButton = GameObject.Find ("pauseButton");
		uiLose = GameObject.Find("ResultLose");
		// Each result element starts at scale 0.1, the point the pop-in coroutines grow from.
		uiLose.GetComponent<RectTransform>().localScale = new Vector3(0.1f, 0.1f, 0.1f);
		uiRepeat = GameObject.Find("uiAgain");
		uiRepeat.GetComponent<RectTransform>().localScale = new Vector3(0.1f, 0.1f, 0.1f);
		uiMenu = GameObject.Find("uiExit");
		uiMenu.GetComponent<RectTransform>().localScale = new Vector3(0.1f, 0.1f, 0.1f);
		uiVideo = GameObject.Find("EndADS");
		uiVideo.GetComponent<RectTransform>().localScale = new Vector3(0.1f, 0.1f, 0.1f);
		uiRate = GameObject.Find("uiRate");
		uiRate.GetComponent<RectTransform>().localScale = new Vector3(0.1f, 0.1f, 0.1f);
		uiShare = GameObject.Find("uiShare");
		uiShare.GetComponent<RectTransform>().localScale = new Vector3(0.1f, 0.1f, 0.1f);
		uiResume= GameObject.Find("Resume");
		uiResume.GetComponent<RectTransform>().localScale = new Vector3(0.1f, 0.1f, 0.1f);
		uiLose.SetActive (false);
		uiMenu.SetActive (false);
		uiVideo.SetActive (false);
		uiRepeat.SetActive (false);
		uiResume.SetActive (false);
		uiShare.SetActive (false);
		uiRate.SetActive (false);

		// The level number later serves as the PlayerPrefs key for this level's best stars.
		thisLevel = GameObject.Find ("enemyController").GetComponent<leveControllerLevels> ().thisLevel;
		currentCube = GameObject.Find ("q1");
		moveCharacter (currentCube);
		coinText = GameObject.Find ("coinText").GetComponent <Text> ();
		multiplier = GameObject.Find("enemyController").GetComponent<leveController>();
		mainCamera = GameObject.Find("Main Camera");
		mainCamera2 = GameObject.Find("Main Camera 2");
		// The second camera carries the Blur effect and is switched on only when the result window
		// opens.
		mainCamera2.SetActive(false);
	}

	/// <summary>
	/// Holds input off for 0.1 s and only then collects the XCube objects.
	/// </summary>
	IEnumerator delayedStart(){
		isControllable = false;
		yield return new WaitForSeconds (0.1f);
		isControllable = true;
		untrapper = GameObject.FindGameObjectsWithTag ("XCube");
	}

	void Update () {
		// Input is read only while control is enabled and no hop is in progress, and a direction
		// counts only if that neighbour exists.
		if (isControllable && !isMoved) {
			if (Input.GetKeyDown (KeyCode.Escape) && gameStart) {
				SendMessage ("pauseTimeScale");
			}
			if (Input.GetButtonUp ("Right") && currentCube.GetComponent<nearestCubes> ().right != null )
			{
				Debug.Log ("Send Right");
				inputRight ();
			}
			if (Input.GetButtonUp ("Left") && currentCube.GetComponent<nearestCubes> ().left != null ) {
				inputLeft ();
			}
			if (Input.GetButtonUp ("Top") && currentCube.GetComponent<nearestCubes> ().top != null) {
				inputTop ();
			}
			if (Input.GetButtonUp ("Bottom") && currentCube.GetComponent<nearestCubes> ().bottom != null) {
				inputBottom ();
			}
		}

		// The three states ease the position the same way, moving a share of the remaining
		// distance set by Time.deltaTime * 20 each frame; only the animator value differs.
		if (statement == State.Jump) {
			anim.SetInteger ("State", 1);      
			transform.position = Vector3.Slerp (transform.position, new Vector3 (currentCube.transform.position.x, currentCube.transform.position.y+1.2f,currentCube.transform.position.z),Time.deltaTime * 20);
		}

		if (statement == State.Idle) {
			anim.SetInteger ("State", 0);
			transform.position = Vector3.Slerp (transform.position, new Vector3 (currentCube.transform.position.x, currentCube.transform.position.y+1.2f,currentCube.transform.position.z),Time.deltaTime * 20);
		}
		if (statement == State.Dead) {
			transform.position = Vector3.Slerp (transform.position, new Vector3 (currentCube.transform.position.x, currentCube.transform.position.y+1.2f,currentCube.transform.position.z),Time.deltaTime * 20);    
			anim.SetInteger ("State", 2);          
		}

		// The coin label is refreshed from PlayerPrefs every frame except in the scene named qby.
		if (Application.loadedLevelName != "qby") {
			coinText.text = PlayerPrefs.GetInt ("coins").ToString ();
		}

	}


	/// <summary>
	/// Cherries start a 5 second cherry effect; small stars are counted, destroyed, and hide the
	/// text on the current cube.
	/// </summary>
	public void OnTriggerEnter(Collider myTrigger){
		if (myTrigger.gameObject.tag == "Cherry") {
			StartCoroutine (cherry());
			localAudioSource.PlayOneShot (soundCherry,1f);
			Destroy (myTrigger.gameObject);
		}
		if (myTrigger.gameObject.tag == "Teleporter" && isTelepoted == false) {
		}
		if (myTrigger.gameObject.tag == "starSmall") {
			Destroy (myTrigger.gameObject);
			starsCollected += 1;
			localAudioSource.PlayOneShot (soundStar,1f);
			currentCube.GetComponent<nearestCubes>().textObject.GetComponent<Text>().enabled = false;
			GameObject.Find ("starText").GetComponent<Text> ().text =  starsCollected.ToString();
			// The effect is spawned 1 unit above and 0.5 units toward -z from the star's position.
			Transform starFxs = Instantiate(starFx, new Vector3(myTrigger.transform.position.x, myTrigger.transform.position.y+1f,myTrigger.transform.position.z-0.5f), transform.rotation) as Transform;  
		}

	}
	
	/// <summary>
	/// Each direction method runs the same guards: control on, no hop running, neighbour present,
	/// and the neighbour neither spiked (spikeded) nor dropped (trapeded). Only then does it record
	/// the side, turn the character and start the hop.
	/// </summary>
	public void inputBottom () {
		if (isControllable == false) {
			return;
		}
		if (isMoved == true) {
			return;
		}
		if (currentCube.GetComponent<nearestCubes> ().bottom == null) {
			return;
		}
		if (currentCube.GetComponent<nearestCubes> ().bottom == null) {
			return;
		}
		if (currentCube.GetComponent<nearestCubes>().bottom.GetComponent<nearestCubes>().spikeded == true ) {
			return;
		}
		if (currentCube.GetComponent<nearestCubes>().bottom.GetComponent<nearestCubes>().trapeded == true ) {
			return;
		}
		gameStart = true;
		lastSide = 1;
		// The rotation is built from raw quaternion components, with a different w per direction
		// to face the move.
		transform.rotation = new Quaternion(transform.rotation.x,220f,transform.rotation.z, -100f);
		StartCoroutine(moveCharacter (currentCube.GetComponent<nearestCubes>().bottom));
	}
	public void inputTop () {
		if (isControllable == false) {
			return;
		}
		if (isMoved == true) {
			return;
		}
		if (currentCube.GetComponent<nearestCubes> ().top == null) {
			return;
		}
		if (currentCube.GetComponent<nearestCubes>().top.GetComponent<nearestCubes>().spikeded == true ) {
			return;
		}
		if (currentCube.GetComponent<nearestCubes>().top.GetComponent<nearestCubes>().trapeded == true ) {
			return;
		}
		gameStart = true;
		lastSide = 2;
		transform.rotation = new Quaternion(transform.rotation.x,220f,transform.rotation.z, 500f);
		StartCoroutine(moveCharacter (currentCube.GetComponent<nearestCubes>().top));
	}
	
	/// <summary>
	/// Logs the guard values before checking them, then applies the same rules as the other
	/// direction methods.
	/// </summary>
	public void inputRight () {
		Debug.Log ("Start InpRight");
		Debug.Log (isControllable);
		Debug.Log (isMoved);
		Debug.Log (currentCube.GetComponent<nearestCubes> ().right);
		if (currentCube.GetComponent<nearestCubes> ().right != null) {
			Debug.Log (currentCube.GetComponent<nearestCubes>().right.GetComponent<nearestCubes>().spikeded);
			Debug.Log (currentCube.GetComponent<nearestCubes>().right.GetComponent<nearestCubes>().trapeded);
		}
		if (isControllable == false) {
			return;
		}
		if (isMoved == true) {
			return;
		}
		if (currentCube.GetComponent<nearestCubes> ().right == null) {
			return;
		}
		if (currentCube.GetComponent<nearestCubes>().right.GetComponent<nearestCubes>().spikeded == true ) {
			return;
		}
		if (currentCube.GetComponent<nearestCubes>().right.GetComponent<nearestCubes>().trapeded == true ) {
			return;
		}
		gameStart = true;
		lastSide = 3;
		transform.rotation = new Quaternion(transform.rotation.x,220f,transform.rotation.z, 115f);
		StartCoroutine(moveCharacter (currentCube.GetComponent<nearestCubes>().right));
		Debug.Log ("Stop InpRight");
	}
	
	public void inputLeft () {
		if (isControllable == false) {
			return;
		}
		if (isMoved == true) {
			return;
		}
		if (currentCube.GetComponent<nearestCubes> ().left == null) {
			return;
		}
		if (currentCube.GetComponent<nearestCubes>().left.GetComponent<nearestCubes>().spikeded == true ) {
			return;
		}
		if (currentCube.GetComponent<nearestCubes>().left.GetComponent<nearestCubes>().trapeded == true ) {
			return;
		}
		gameStart = true;
		lastSide = 4;
		transform.rotation = new Quaternion(transform.rotation.x,220f,transform.rotation.z, -550f);
		StartCoroutine( moveCharacter (currentCube.GetComponent<nearestCubes>().left));
	}

	/// <summary>
	/// The Dead check makes a second death, such as two hazards in one frame, a no-op. effect selects
	/// the effect: 0 is smoke, 1 is TNT. imDead is set about 2.1 s later.
	/// </summary>
	IEnumerator dead(int effect){
		if (statement == State.Dead) {
			yield break;
		}
		// The window coroutine waits 1 s before showing, so the death effect plays first.
		StartCoroutine(showLoseWindow());
		isControllable = false;
		statement = State.Dead;
		// Switching off enemyController stops it driving hazards while the result screen is up.
		GameObject.Find ("enemyController").gameObject.SetActive (false);

		if (effect == 0) {
			Transform smokeFxs = Instantiate(smokeFx, new Vector3(transform.position.x, transform.position.y+1f,transform.position.z), transform.rotation) as Transform;
		}
		if (effect == 1) {
			Transform tntFxs = Instantiate(tntFx, new Vector3(transform.position.x, transform.position.y+0.5f,transform.position.z), transform.rotation) as Transform;   
		}
		yield return new WaitForSeconds (0.1f);
		PlayerPrefs.Save();
		yield return new WaitForSeconds (2f);
		imDead = true;
	}
	
	/// <summary>
	/// Fills in the result panel and pops it in. When not paused it hides the stars not earned and
	/// sets the caption. A starsCollected above 3 matches no branch, so all stars stay visible and
	/// the caption is left as is.
	/// </summary>
	IEnumerator uiLoseWindow(){
		if (pause == false) {
			localAudioSource.PlayOneShot (soundWin);
			if (starsCollected == 0) {
				star1.SetActive(false);
				star2.SetActive(false);
				star3.SetActive(false);
				GameObject.Find ("TextLose1").GetComponent<Text> ().text =  "You can much better";
			}
			if (starsCollected == 1) {
				star2.SetActive(false);
				star3.SetActive(false);
				GameObject.Find ("TextLose1").GetComponent<Text> ().text =  "Not bad";
			}
			
			if (starsCollected == 2) {
				GameObject.Find ("TextLose1").GetComponent<Text> ().text =  "Good";
				star3.SetActive(false);
			}
			if (starsCollected == 3) {
				GameObject.Find ("TextLose1").GetComponent<Text> ().text =  "Great!";
			}
			int thisLevel = this.thisLevel;
			Debug.Log ("StarsCollected " + starsCollected);
			Debug.Log ("MaxCollected " + PlayerPrefs.GetInt(thisLevel.ToString()));
			// The key stores best stars plus 1, and a missing key reads as 0. With no record, 0 >
			// -1 holds, so even a zero-star result is saved as 1. With a stored 3 (best 2), only 3
			// stars beats it and writes 4. The Last level is raised only when a record is written.
			if (starsCollected>PlayerPrefs.GetInt(thisLevel.ToString())-1) {
				PlayerPrefs.SetInt(thisLevel.ToString(),starsCollected+1);
				if (thisLevel>PlayerPrefs.GetInt("Last"))
				{
					PlayerPrefs.SetInt("Last",thisLevel);
				}
			}
		} else {
			// The pause path reuses the same panel: it hides the stars and the video button and
			// shows Resume instead.
			Debug.Log ("Paused");
			star1.SetActive(false);
			star2.SetActive(false);
			star3.SetActive(false);
			GameObject.Find ("TextLose1").GetComponent<Text> ().text =  "Paused";
			uiVideo.SetActive(false);
			uiResume.SetActive(true);
		}
		// The panel grows by 0.05 every 0.01 s until it reaches 0.9, then shrinks back to about
		// 0.75, giving a small overshoot.
		while (uiLose.GetComponent<RectTransform>().localScale.x < 0.9f) {
			
			uiLose.GetComponent<RectTransform>().localScale = new Vector3(uiLose.GetComponent<RectTransform>().localScale.x + 0.05f, uiLose.GetComponent<RectTransform>().localScale.y + 0.05f, uiLose.GetComponent<RectTransform>().localScale.z+ 0.05f);
			yield return new WaitForSeconds(0.01f);
		}
		while (uiLose.GetComponent<RectTransform>().localScale.x > 0.75f)
		{
			uiLose.GetComponent<RectTransform>().localScale = new Vector3(uiLose.GetComponent<RectTransform>().localScale.x - 0.05f, uiLose.GetComponent<RectTransform>().localScale.y - 0.05f, uiLose.GetComponent<RectTransform>().localScale.z- 0.05f);
			yield return new WaitForSeconds(0.02f);
		}
	}

	/// <summary>
	/// Scales the buttons up together, keyed on uiRepeat: the loop runs until it reaches 1.1, in
	/// about 20 steps from 0.1. Menu, share and rate follow one step ahead of it.
	/// </summary>
	IEnumerator uiLoseButtons(){
		int lvl = thisLevel;
		Debug.Log ("LVLllll is " + lvl);
		if (pause == false) {
			uiRate.SetActive(true);
			uiShare.SetActive(true);

		}
		while (uiRepeat.GetComponent<RectTransform>().localScale.x < 1.1f) {
			uiRepeat.GetComponent<RectTransform>().localScale = new Vector3(uiRepeat.GetComponent<RectTransform>().localScale.x + 0.05f, uiRepeat.GetComponent<RectTransform>().localScale.y + 0.05f, uiRepeat.GetComponent<RectTransform>().localScale.z+ 0.05f);
			uiMenu.GetComponent<RectTransform>().localScale = new Vector3(uiRepeat.GetComponent<RectTransform>().localScale.x + 0.05f, uiRepeat.GetComponent<RectTransform>().localScale.y + 0.05f, uiRepeat.GetComponent<RectTransform>().localScale.z+ 0.05f);
			// On level 20 the video button is kept at zero scale. On 40, 60, 80 and 100 it is left
			// at whatever scale it had. On every other level it follows uiRepeat.
			if (lvl == 20) {
				uiVideo.GetComponent<RectTransform>().localScale = new Vector3(0f,0f,0f);
			}
			else if (lvl != 40 && lvl != 60 && lvl != 80 && lvl != 100) {
				uiVideo.GetComponent<RectTransform>().localScale = new Vector3(uiRepeat.GetComponent<RectTransform>().localScale.x + 0.05f, uiRepeat.GetComponent<RectTransform>().localScale.y + 0.05f, uiRepeat.GetComponent<RectTransform>().localScale.z+ 0.05f);
			}
			// Resume grows from its own scale rather than following uiRepeat.
			uiResume.GetComponent<RectTransform>().localScale = new Vector3(uiResume.GetComponent<RectTransform>().localScale.x + 0.05f, uiResume.GetComponent<RectTransform>().localScale.y + 0.05f, uiResume.GetComponent<RectTransform>().localScale.z+ 0.05f);
			if (pause == false) {
				uiShare.GetComponent<RectTransform>().localScale = new Vector3(uiRepeat.GetComponent<RectTransform>().localScale.x + 0.05f, uiRepeat.GetComponent<RectTransform>().localScale.y + 0.05f, uiRepeat.GetComponent<RectTransform>().localScale.z+ 0.05f);
				uiRate.GetComponent<RectTransform>().localScale = new Vector3(uiRepeat.GetComponent<RectTransform>().localScale.x + 0.05f, uiRepeat.GetComponent<RectTransform>().localScale.y + 0.05f, uiRepeat.GetComponent<RectTransform>().localScale.z+ 0.05f);
			}
			yield return new WaitForSeconds(0.01f);
		}
	}
	/// <summary>
	/// Same sequence as showLoseWindow: after 1 s it swaps to the blurred camera, starts the panel
	/// and button animations, and raises the blur three times 0.02 s apart.
	/// </summary>
	IEnumerator showPauseWindow(){
		yield return new WaitForSeconds(1f);
		mainCamera.SetActive(false);
		mainCamera2.SetActive(true);
		StartCoroutine (uiLoseWindow());
		StartCoroutine (uiLoseButtons());
		mainCamera2.GetComponent<Blur>().iterations += 1;
		yield return new WaitForSeconds(0.02f);
		mainCamera2.GetComponent<Blur>().iterations += 1;
		yield return new WaitForSeconds(0.02f);
		mainCamera2.GetComponent<Blur>().iterations += 1;
		yield return new WaitForSeconds(0.02f);
		yield return new WaitForSeconds(0.01f);
		uiLose.SetActive(true);
		uiMenu.SetActive(true);
		uiVideo.SetActive(true);
		uiRepeat.SetActive(true);
		// Random.Range with int arguments excludes the upper bound, so one of the four TextLose
		// captions is kept. The ad button stays only when the first caption is chosen.
		int randomize = UnityEngine.Random.Range(0,4);
		if (randomize == 0) {
			GameObject.Find ("TextLose2").SetActive(false);
			GameObject.Find ("TextLose3").SetActive(false);
			GameObject.Find ("TextLose4").SetActive(false);
		}
		if (randomize == 1) {
			GameObject.Find ("TextLose1").SetActive(false);
			GameObject.Find ("TextLose3").SetActive(false);
			GameObject.Find ("TextLose4").SetActive(false);
			GameObject.Find ("EndADS").SetActive(false);
		}
		if (randomize == 2) {
			GameObject.Find ("TextLose1").SetActive(false);
			GameObject.Find ("TextLose2").SetActive(false);
			GameObject.Find ("TextLose4").SetActive(false);
			GameObject.Find ("EndADS").SetActive(false);
		}
		if (randomize == 3) {
			GameObject.Find ("TextLose1").SetActive(false);
			GameObject.Find ("TextLose2").SetActive(false);
			GameObject.Find ("TextLose3").SetActive(false);
			GameObject.Find ("EndADS").SetActive(false);
		}
	}
	/// <summary>
	/// Opens the result window after death. It adds 3 to the Blur iterations each time it runs.
	/// </summary>
	IEnumerator showLoseWindow(){
		yield return new WaitForSeconds(1f);
		mainCamera.SetActive(false);
		mainCamera2.SetActive(true);
		StartCoroutine (uiLoseWindow());
		StartCoroutine (uiLoseButtons());
		mainCamera2.GetComponent<Blur>().iterations += 1;
		yield return new WaitForSeconds(0.02f);
		mainCamera2.GetComponent<Blur>().iterations += 1;
		yield return new WaitForSeconds(0.02f);
		mainCamera2.GetComponent<Blur>().iterations += 1;
		yield return new WaitForSeconds(0.02f);
		yield return new WaitForSeconds(0.01f);
		uiLose.SetActive(true);
		uiMenu.SetActive(true);
		uiVideo.SetActive(true);
		uiRepeat.SetActive(true);
		int randomize = UnityEngine.Random.Range(0,4);
		if (randomize == 0) {
			GameObject.Find ("TextLose2").SetActive(false);
			GameObject.Find ("TextLose3").SetActive(false);
			GameObject.Find ("TextLose4").SetActive(false);
		}
		if (randomize == 1) {
			GameObject.Find ("TextLose1").SetActive(false);
			GameObject.Find ("TextLose3").SetActive(false);
			GameObject.Find ("TextLose4").SetActive(false);
			GameObject.Find ("EndADS").SetActive(false);
		}
		if (randomize == 2) {
			GameObject.Find ("TextLose1").SetActive(false);
			GameObject.Find ("TextLose2").SetActive(false);
			GameObject.Find ("TextLose4").SetActive(false);
			GameObject.Find ("EndADS").SetActive(false);
		}
		if (randomize == 3) {
			GameObject.Find ("TextLose1").SetActive(false);
			GameObject.Find ("TextLose2").SetActive(false);
			GameObject.Find ("TextLose3").SetActive(false);
			GameObject.Find ("EndADS").SetActive(false);
		}
	}
	
	
	/// <summary>
	/// Dips the landed cube 0.1 down and bobs it up again, then snaps it to nearestCubes.pos so
	/// repeated bounces never leave drift.
	/// </summary>
	IEnumerator moveCubes(GameObject cube){
		cube.transform.position = new Vector3(cube.transform.position.x,cube.transform.position.y - 0.1f , cube.transform.position.z);
		yield return new WaitForSeconds(0.05f);
		cube.transform.position = new Vector3(cube.transform.position.x,cube.transform.position.y + 0.1f , cube.transform.position.z);
		cube.transform.position = new Vector3(cube.transform.position.x,cube.transform.position.y + 0.03f , cube.transform.position.z);
		yield return new WaitForSeconds(0.01f);
		cube.transform.position = new Vector3(cube.transform.position.x,cube.transform.position.y + 0.03f , cube.transform.position.z);
		yield return new WaitForSeconds(0.01f);
		cube.transform.position = new Vector3(cube.transform.position.x,cube.transform.position.y + 0.04f , cube.transform.position.z);
		cube.transform.position = cube.GetComponent<nearestCubes> ().pos;
	}
	
	/// <summary>
	/// Sinks the object 50 units, 5 per step over 10 steps, after a 0.1 s delay.
	/// </summary>
	IEnumerator moveObject(GameObject obj){
		yield return new WaitForSeconds(0.1f);
		Vector3 temppos = new Vector3 (currentCube.transform.position.x,currentCube.transform.position.y - 50f,currentCube.transform.position.z);

		bool ready = false;
		int iter = 0;
		while (iter < 10) {
			iter += 1;
			obj.transform.position = new Vector3(obj.transform.position.x,obj.transform.position.y - 5 , obj.transform.position.z);
			yield return new WaitForSeconds (0.01f);
		}

		// The flag is set only after the drop finishes. Until then the input guards still allow
		// moving onto the cube.
		obj.GetComponent<nearestCubes> ().trapeded = true;
	}

	/// <summary>
	/// Raises the object 50 units in 10 steps of 5, undoing moveObject.
	/// </summary>
	IEnumerator moveObjectBack(GameObject obj){
		Vector3 temppos = obj.GetComponent<nearestCubes> ().pos;

		int iter = 0;
		while (iter < 10) {
			iter += 1;
			obj.transform.position = new Vector3(obj.transform.position.x,obj.transform.position.y + 5 , obj.transform.position.z);
			yield return new WaitForSeconds (0.01f);
		}
		
		// The cube becomes enterable again only once it is fully back up.
		obj.GetComponent<nearestCubes> ().trapeded = false;
	}

	/// <summary>
	/// Performs one hop from currentCube to target. Setting isMoved first blocks further input
	/// until the very end.
	/// </summary>
	IEnumerator moveCharacter (GameObject target){
		Debug.Log ("Start moveChar" + target.name);
		isMoved = true;
		// Leaving a spiked cube extends spikes 5 to 8 in both spike groups and marks the cube
		// spikeded, so no direction method will enter it again.
		if (currentCube.GetComponent<nearestCubes> ().spiked == true) {
			currentCube.transform.FindChild("Spikes").FindChild("Spike5").transform.localScale   = new Vector3(1,1,1);
			currentCube.transform.FindChild("Spikes").FindChild("Spike6").transform.localScale   = new Vector3(1,1,1);
			currentCube.transform.FindChild("Spikes").FindChild("Spike7").transform.localScale   = new Vector3(1,1,1);
			currentCube.transform.FindChild("Spikes").FindChild("Spike8").transform.localScale   = new Vector3(1,1,1);
			
			currentCube.transform.FindChild("SpikesLow").FindChild("Spike5").transform.localScale   = new Vector3(1,1,1);
			currentCube.transform.FindChild("SpikesLow").FindChild("Spike6").transform.localScale   = new Vector3(1,1,1);
			currentCube.transform.FindChild("SpikesLow").FindChild("Spike7").transform.localScale   = new Vector3(1,1,1);
			currentCube.transform.FindChild("SpikesLow").FindChild("Spike8").transform.localScale   = new Vector3(1,1,1);
			currentCube.GetComponent<nearestCubes> ().spikeded = true;
			localAudioSource.PlayOneShot(soundShipy, 1f);
		}
		// A trap cube sinks behind the player unless the destination's cubeType is "25".
		if (currentCube.GetComponent<nearestCubes> ().traped == true && target.GetComponent<nearestCubes> ().cubeType != "25") {
			StartCoroutine(moveObject (currentCube));
		}
		Debug.Log ("cc1 " + currentCube);
		// A teleporter redirects the hop to its tpExit cube. The collider is off for the 0.1 s
		// transfer so no triggers fire on the way. After the snap, Update eases the character up
		// to 1.2 above the exit.
		if (target.GetComponent<nearestCubes> ().teleport == true) {
			Transform tpFxOne = Instantiate (tpFxPrefab, new Vector3 (target.transform.position.x, target.transform.position.y + 0.5f, target.transform.position.z), target.transform.rotation) as Transform;
			CapsuleCollider cc = GetComponent<CapsuleCollider> ();
			cc.enabled = false;
			yield return new WaitForSeconds (0.1f);
			isTelepoted = true;
			target = target.GetComponent<nearestCubes> ().tpExit;
			gameObject.transform.position = target.transform.position;
			Transform tpFxTwo = Instantiate (tpFxPrefabDown, new Vector3 (target.transform.position.x, target.transform.position.y + 4.5f, target.transform.position.z), target.transform.rotation) as Transform;
			localAudioSource.PlayOneShot (soundTP, 0.5f);
			isTelepoted = false;
			cc.enabled = true;
		}
		// tempCube keeps the cube just left so the untrap toggle below can skip it.
		GameObject tempCube = currentCube;
		currentCube = target;
		Debug.Log ("cc2 " + currentCube);
		if (currentCube.GetComponent<nearestCubes> ().untrapped) {
			// Each XCube flips: those down rise and those up sink, except the cube just left,
			// which is not sunk here.
			foreach (GameObject xCube in untrapper){
				if (xCube.GetComponent<nearestCubes>().trapeded == true){
					StartCoroutine(moveObjectBack(xCube));
				}
				else if (xCube.gameObject != tempCube.gameObject){
					StartCoroutine(moveObject(xCube));
				}
			}
		}
		statement = State.Jump;
		localAudioSource.PlayOneShot (soundJump, 1f);
		// The 0.19 s wait covers the jump before the landing bounce and scoring.
		yield return new WaitForSeconds (0.19f);
		StartCoroutine(moveCubes(currentCube));
		// Leaves Dead in place if a death was triggered during the jump.
		if (statement != State.Dead) {
			statement = State.Idle;
		}
	
		// Landing on a winColor cube reverts it to loseColor and takes a point. Any other colour
		// except the fixed green becomes winColor and adds a point. So stepping twice on a plain
		// cube gives +1 then -1, and green cubes never change. Hidden cubes change colour without
		// scoring.
		if (currentCube.GetComponent<MeshRenderer>().material.color == winColor){
			currentCube.GetComponent<MeshRenderer>().material.color = loseColor;
			if (currentCube.GetComponent<MeshRenderer>().enabled == true) {
				scoredButtons -= 1;
			}
		}
		else if (currentCube.GetComponent<MeshRenderer>().material.color != new Color (0.31764705882f, 1f, 0f, 1f)) {
			currentCube.GetComponent<MeshRenderer>().material.color = winColor;
			if (currentCube.GetComponent<MeshRenderer>().enabled == true) {
				scoredButtons += 1;
			}
		}

		realScore.text = scoredButtons<10 ? scoredButtons.ToString() : scoredButtons.ToString();
		// Clearing isMoved here is what re-enables input for the next hop.
		isMoved = false;
		Debug.Log ("Stop moveChar" + currentCube.name );
	}

	/// <summary>
	/// The raise starts at once while the drop waits 0.1 s. So the object first rises 50 units,
	/// then falls back to its start height, and because the drop finishes last it ends flagged
	/// trapeded.
	/// </summary>
	IEnumerator tudaSuda(GameObject obj){
		StartCoroutine (moveObject (obj));
		StartCoroutine (moveObjectBack (obj));
		yield return new WaitForSeconds (0.01f);
	}

	/// <summary>
	/// cherryUsed is true for 5 seconds while the effect object is shown.
	/// </summary>
	IEnumerator cherry(){
		cherryUsed = true;
		cherryFx.SetActive (true);
		yield return new WaitForSeconds (5f);
		cherryFx.SetActive (false);
		cherryUsed = false;
	}
	
	/// <summary>
	/// Ends play and schedules the result window. pauseTimeScale also calls this with pause set, so
	/// the same window shows as a pause screen.
	/// </summary>
	public void win(){
		GameObject.Find ("thisLevelText").GetComponent<Text> ().text = " ";
		isControllable = false;
		pauseButton.SetActive (false);
		Debug.Log ("yeah!");
	
		StartCoroutine (winStop ());
	}
	
	/// <summary>
	/// After 0.5 s this shows the result window directly. If the state is Idle it stops there. If a
	/// hop or death is in progress, it also runs the lose-window sequence, stops enemyController,
	/// saves prefs and sets imDead 2 s later.
	/// </summary>
	IEnumerator winStop(){
		yield return new WaitForSeconds (0.5f);
		uiLose.SetActive(true);
		uiMenu.SetActive(true);
		uiVideo.SetActive(true);
		uiRepeat.SetActive(true);
		StartCoroutine (uiLoseButtons());
		StartCoroutine (uiLoseWindow());

		if (statement == State.Idle) {
			yield break;
		}
		StartCoroutine(showLoseWindow());
		isControllable = false;
		statement = State.Idle;
		GameObject.Find ("enemyController").gameObject.SetActive (false);
		
		yield return new WaitForSeconds (0.1f);
		PlayerPrefs.Save();
		yield return new WaitForSeconds (2f);
		imDead = true;
	}


	/// <summary>
	/// Parameterless wrappers that start the pause and resume coroutines.
	/// </summary>
	public void pauseStarter(){
		StartCoroutine (pauseTimeScale ());	
	}
	public void pauseStopper(){
		StartCoroutine (unPauseTimeScale ());
	}

	public IEnumerator pauseTimeScale(){
		isControllable = false;
		pause = true;
		GameObject.Find ("thisLevelText").GetComponent<Text> ().text = " ";
		// win() is reused to show the panel, and the pause flag switches uiLoseWindow to its
		// Paused branch.
		win ();

		// The 1 s delay lets winStop's 0.5 s wait and the scale animations run before time stops.
		// WaitForSeconds uses scaled time, so coroutines waiting on it stall once timeScale is 0.
		yield return new WaitForSeconds (1f);
		Time.timeScale = 0f;
	}

	public IEnumerator unPauseTimeScale(){
	
		// Time must be running again before any WaitForSeconds here can finish.
		Time.timeScale = 1f;
		yield return new WaitForSeconds (0.75f);
		pauseButton.SetActive (true);
		isControllable = true;
		pause = false;
		GameObject.Find ("thisLevelText").GetComponent<Text> ().text = "Level " + thisLevel.ToString();
		
		// The scales go back to 0.1 so the next opening pops in from small again.
		uiLose = GameObject.Find("ResultLose");
		uiLose.GetComponent<RectTransform>().localScale = new Vector3(0.1f, 0.1f, 0.1f);
		uiRepeat = GameObject.Find("uiAgain");
		uiRepeat.GetComponent<RectTransform>().localScale = new Vector3(0.1f, 0.1f, 0.1f);
		uiMenu = GameObject.Find("uiExit");
		uiMenu.GetComponent<RectTransform>().localScale = new Vector3(0.1f, 0.1f, 0.1f);
		// The video button was hidden by the pause branch. It must be active for GameObject.Find
		// to locate it by name.
		uiVideo.SetActive (true);
		uiVideo = GameObject.Find("EndADS");
		uiVideo.GetComponent<RectTransform>().localScale = new Vector3(0.1f, 0.1f, 0.1f);
		uiResume.GetComponent<RectTransform>().localScale = new Vector3(0.1f, 0.1f, 0.1f);
		// The pause branch hid all stars, so they are restored for a later win.
		star1.SetActive(true);
		star2.SetActive(true);
		star3.SetActive(true);

		uiLose.SetActive (false);
		uiMenu.SetActive (false);
		uiVideo.SetActive (false);
		uiRepeat.SetActive (false);
		uiResume.SetActive (false);
		yield return new WaitForSeconds (0.1f);
	}

	/// <summary>
	/// The three states map to the Animator State values Update sets: Idle 0, Jump 1, Dead 2.
	/// </summary>
	private enum State {
		Idle,
		Jump,
		Dead
	}
}
