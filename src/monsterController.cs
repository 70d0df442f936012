/*
 * Drives one enemy across a grid of cubes, named q0 to q19, that are linked through the bottom and
 * right references of nearestCubes. Start picks a walk coroutine from monsterType. Each walk sets
 * currentCube to the next cube, holds isMoved for a fixed time and then starts its own next step,
 * while Update glides the body toward currentCube on every frame that isMoved is set. Partway
 * through each hop, TntSmile reacts to the label on the landed cube and can set killedByCherry;
 * Update then stops the walk and sends the enemy to cherryExit1. The downward, rightward, zigzag
 * and random walks end on an exit cube and destroy the object, while the hunting walk repeats
 * until the object is removed.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
public class monsterController : MonoBehaviour {

	/// <summary>
	/// Target cube of the current hop. The coroutines write it, and Update reads it every frame to
	/// place the body 1.1 units above it. Start sets it to q0 before any walk begins.
	/// </summary>
	public GameObject currentCube;
	public GameObject player;
	/// <summary>
	/// Effect prefabs that TntSmile spawns above the enemy when it lands on a TNT label (this one)
	/// or a 30 label (smilefx).
	/// </summary>
	public GameObject tntFx;
	public GameObject smilefx;
	/// <summary>
	/// True during the moving part of a hop. Update plays animator State 1 and glides only while it
	/// is set, and plays State 0 otherwise.
	/// </summary>
	bool isMoved;
	private Animator anim;
	/// <summary>
	/// Multiplied by Time.deltaTime to give the Slerp fraction in Update: 20 for normal hops, 2 for
	/// the glide to an exit cube and 5 for the cherry exit. At 60 frames per second, 20 gives about
	/// 0.33, so each frame covers a third of the remaining distance.
	/// </summary>
	float speed; 
	/// <summary>
	/// Set by TntSmile on a TNT cube, or by the hunting walk when it reaches the player after a
	/// cherry was used. Update reacts by diverting the enemy to cherryExit1.
	/// </summary>
	public bool killedByCherry = false;
	/// <summary>
	/// Latch that makes the cherry diversion in Update run once instead of on every frame while
	/// killedByCherry stays true.
	/// </summary>
	public bool bb = false;
	/// <summary>
	/// Selects the walk in Start, from 1 to 6. Any other value starts no coroutine, so the enemy
	/// never moves.
	/// </summary>
	public int monsterType;
	/// <summary>
	/// Zigzag direction for moveRed: 1 means the next hop goes right and 0 means it goes down. Each
	/// hop flips it.
	/// </summary>
	int redSide;
	/// <summary>
	/// Reset at the start of each moveRedBot pass and set by the first matching cube block, so
	/// later blocks in the same pass cannot move the enemy a second time.
	/// </summary>
	bool firstPass;
	private AudioClip soundExlpode;
	private AudioClip soundSmile;
	/// <summary>
	/// AudioSource on the Music object, used for the one-shot explosion and smile sounds.
	/// </summary>
	private AudioSource localAudioSource;

	void Start(){
		speed = 20f;
		anim = GetComponent<Animator>();
		// The walk starts from q0, and every walk reads its first link from this cube.
		currentCube = GameObject.Find ("q0");
		player = GameObject.FindGameObjectWithTag ("Player");
		// The clips come from the player clone's characterControllerSurvive, so an object named
		// Player(Clone) must exist when Start runs. GameObject.Find returns null otherwise, and
		// this line would throw.
		soundSmile = GameObject.Find ("Player(Clone)").GetComponent<characterControllerSurvive> ().soundSmile;
		soundExlpode = GameObject.Find ("Player(Clone)").GetComponent<characterControllerSurvive> ().soundExlpode;
		localAudioSource = GameObject.Find ("Music").GetComponent<DontDestroy> ().GetComponent<AudioSource>();
		switch (monsterType) {
		//1. orange enemy which goes only downstairs
		case 1:
			// Cases 1 and 2 take q0's own bottom or right link as the first hop.
			StartCoroutine (moveOrangeBottom (currentCube.GetComponent<nearestCubes> ().bottom));
			break;
		//2. orange enemy which goes only rightstairs
		case 2:
			StartCoroutine (moveOrangeRight (currentCube.GetComponent<nearestCubes> ().right));
			break;
		//3. red enemy which goes Zigzag
		case 3:
			// A first hop down sets redSide to 1 so that the second hop goes right, and a first
			// hop right sets it to 0 so that the second goes down.
			if (Random.Range (0, 2) == 0) {
				StartCoroutine (moveRed (currentCube.GetComponent<nearestCubes> ().bottom));
				redSide = 1;
			} else {
				StartCoroutine (moveRed (currentCube.GetComponent<nearestCubes> ().right));
				redSide = 0;
			}
			break;
		//4. red enemy which goes random
		case 4:
			if (Random.Range (0, 2) == 0) {
				StartCoroutine (moveRandom (currentCube.GetComponent<nearestCubes> ().bottom));
			} else {
				StartCoroutine (moveRandom (currentCube.GetComponent<nearestCubes> ().right));
			}
			break;
		//5. red enemy which hunts for player
		case 5:
			// The hunting walk takes no target; each pass chooses its own next cube from the
			// player's position.
			StartCoroutine (moveRedBot ());
			break;
		case 6:
			if (Random.Range (0, 2) == 0) {
				StartCoroutine (moveRandomColorer (currentCube.GetComponent<nearestCubes> ().bottom));
			} else {
				StartCoroutine (moveRandomColorer (currentCube.GetComponent<nearestCubes> ().right));
			}
			break;
		}
	}
	void Update(){
		// Checked before the glide, so the enemy already moves toward cherryExit1 in this frame.
		// The new coroutine sets isMoved before its first yield. Without bb, the exit coroutine
		// would restart on every later frame.
		if (killedByCherry == true && bb == false) {
			currentCube = GameObject.Find ("cherryExit1");
			// The walking coroutine is stopped, so it can no longer end the glide or hop on.
			StopAllCoroutines ();
			StartCoroutine (moveCherryExit (currentCube));
			bb = true;
			// Slower glide for the exit. It is set before the glide code below, so it takes effect
			// in this same frame.
			speed = 5f;
		}
		if (isMoved == true) {
			anim.SetInteger("State",1);
			// The glide runs only at normal time scale. At any other timeScale the fraction is 0,
			// Slerp returns the current position, and the body holds still. Because each frame
			// moves a fixed share of the remaining distance, the body slows as it nears the point
			// above currentCube.
			if (Time.timeScale == 1)
				transform.position = Vector3.Slerp (transform.position, new Vector3 (currentCube.transform.position.x, currentCube.transform.position.y + 1.1f, currentCube.transform.position.z), Time.deltaTime * speed);
			else
				transform.position = Vector3.Slerp (transform.position, new Vector3 (currentCube.transform.position.x, currentCube.transform.position.y + 1.1f, currentCube.transform.position.z), Time.deltaTime * 0f);
		} else {
			anim.SetInteger("State",0);
		}
	}
	/// <summary>
	/// One hop to the right. The landing cube is checked 0.3 s into the 1 s glide, then a 1 s rest
	/// follows, so each hop takes 2 s. The next hop runs as a new coroutine started here, and this
	/// one then ends. When the cube has no right link, the enemy glides to qExitRight at speed 2
	/// and is destroyed.
	/// </summary>
	IEnumerator moveOrangeRight( GameObject target){
		currentCube = target;
		// The quaternion components are set directly, not as Euler angles. Compared with the other
		// walks that set a rotation, only w differs: 115 here and -100 there.
		transform.rotation = new Quaternion (transform.rotation.x, 220f, transform.rotation.z, 115f);
		isMoved = true;
		yield return new WaitForSeconds(0.3f);
		TntSmile();
		yield return new WaitForSeconds(0.7f);
		isMoved = false;
		yield return new WaitForSeconds (1f);
		if (currentCube.GetComponent<nearestCubes> ().right != null) {
			StartCoroutine (moveOrangeRight (currentCube.GetComponent<nearestCubes> ().right));
		} else {
			currentCube = GameObject.Find ("qExitRight");
			speed = 2f;
			StartCoroutine (moveSlimeExit(currentCube)); 
		}
	}
	/// <summary>
	/// Same timing and chaining as moveOrangeRight, but it follows bottom links and leaves through
	/// qExitBottom.
	/// </summary>
	IEnumerator moveOrangeBottom( GameObject target){ 
		currentCube = target;
		transform.rotation = new Quaternion (transform.rotation.x, 220f, transform.rotation.z, -100f);
		isMoved = true;
		yield return new WaitForSeconds(0.3f);
		TntSmile();
		yield return new WaitForSeconds(0.7f);
		isMoved = false;
		yield return new WaitForSeconds (1f);
		if (currentCube.GetComponent<nearestCubes> ().bottom != null) {
			StartCoroutine (moveOrangeBottom (currentCube.GetComponent<nearestCubes> ().bottom));
		} else {
			currentCube = GameObject.Find ("qExitBottom");
			speed = 2f;
			StartCoroutine (moveSlimeExit(currentCube)); 
		}
	}
	/// <summary>
	/// A cube with no bottom link, or no right link when redSide calls for a right hop, ends the
	/// walk.
	/// </summary>
	IEnumerator moveRed( GameObject target){ 
		// Timing matches the orange walks: a 1 s glide with the label check at 0.3 s, then a 1 s
		// rest.
		currentCube = target;
		transform.rotation = new Quaternion (transform.rotation.x, 220f, transform.rotation.z, -100f);
		isMoved = true;
		yield return new WaitForSeconds(0.3f);
		TntSmile();
		yield return new WaitForSeconds(0.7f);
		isMoved = false;
		yield return new WaitForSeconds (1f);
		// Example: with redSide at 1 the hop goes right, but only when both the bottom and right
		// links exist, even though the bottom link is not used on that hop.
		if (currentCube.GetComponent<nearestCubes> ().bottom != null && (redSide == 0 || currentCube.GetComponent<nearestCubes> ().right != null)) {
			// redSide is flipped after the next hop is started, so it always names the direction
			// of the hop after the one just launched.
			if (redSide == 0) {
				StartCoroutine (moveRed (currentCube.GetComponent<nearestCubes> ().bottom));
				redSide = 1;
			} else {
				StartCoroutine (moveRed (currentCube.GetComponent<nearestCubes> ().right));
				redSide = 0;
			}
		} else {
			currentCube = GameObject.Find ("qExitMiddle");
			speed = 2f;
			StartCoroutine (moveSlimeExit(currentCube)); 
		}
	}
	/// <summary>
	/// Random walk. On each hop a coin picks the bottom or right link. Reaching q15, or a cube with
	/// no bottom link, sends the enemy to qExitMiddle.
	/// </summary>
	IEnumerator moveRandom( GameObject target){ 
		currentCube = target;
		transform.rotation = new Quaternion (transform.rotation.x, 220f, transform.rotation.z, -100f);
		isMoved = true;
		yield return new WaitForSeconds(0.3f);
		TntSmile();
		yield return new WaitForSeconds(0.7f);
		isMoved = false;
		yield return new WaitForSeconds (1f);
		// The exit check runs on the cube just reached, after the rest, so the label on q15 is
		// still handled before the enemy leaves.
		if (currentCube.name == "q15") {
			currentCube = GameObject.Find ("qExitMiddle");
			speed = 2f;
			StartCoroutine (moveSlimeExit (currentCube));
		} else {
			if (currentCube.GetComponent<nearestCubes> ().bottom != null) {
				if (Random.Range (0, 2) == 0) {
					StartCoroutine (moveRandom (currentCube.GetComponent<nearestCubes> ().bottom));
				} else {
					// The right link is used without a null check: q15, the one cube with a
					// bottom link and no right one, ends the walk above.
					StartCoroutine (moveRandom (currentCube.GetComponent<nearestCubes> ().right));
				}
			} else {
				currentCube = GameObject.Find ("qExitMiddle");
				speed = 2f;
				StartCoroutine (moveSlimeExit (currentCube));
			}
		}
	}
	/// <summary>
	/// Glides toward the exit cube for 1 s at the speed the caller set (each caller sets 2), then
	/// removes the enemy. TntSmile is not called here, so exit cubes are never checked for labels.
	/// </summary>
	IEnumerator moveSlimeExit( GameObject target){ 
		currentCube = target;
		transform.rotation = new Quaternion (transform.rotation.x, 220f, transform.rotation.z, -100f);
		isMoved = true;
		yield return new WaitForSeconds (1f);
		isMoved = false;
		Destroy (this.gameObject);
	}
	/// <summary>
	/// Hunting walk. Each pass moves the enemy from its current cube to one neighbour, chosen from
	/// a table keyed on the player's current cube. It then hops, rests 2 s (3 s per pass in all)
	/// and starts the next pass. The if blocks run in order, and firstPass keeps a later block from
	/// firing after an earlier one moved the enemy onto its cube; without it, a move from q1 to q2
	/// would be followed at once by the q2 block in the same pass. When the player's cube is not
	/// listed in the matching block, currentCube stays the same and the enemy hops in place.
	/// </summary>
	IEnumerator moveRedBot(){ 
		firstPass = false;
		// From q0 the move is always to q1, whatever the player's position.
		if (currentCube.gameObject.name == "q0" && !firstPass) {
			Debug.Log ("player Cube = " + player.GetComponent<characterControllerSurvive> ().currentCube.name);
			currentCube = GameObject.Find ("q1");
			firstPass = true;
		} 
		// Example: a player on q8 sends the enemy to q2, a player on q14 sends it to q3, and a
		// player on q5 or q13 gets a coin flip between them. A player on q0 or q1 matches no case.
		if ((currentCube.gameObject.name == "q1") && (!firstPass)) {
			Debug.Log ("player Cube = " + player.GetComponent<characterControllerSurvive> ().currentCube.name);
			switch (player.GetComponent<characterControllerSurvive> ().currentCube.name) {
			case "q2":
			case "q4":
			case "q7":
			case "q8":
			case "q11":
			case "q12":
			case "q16":
			case "q17":
				currentCube = GameObject.Find ("q2");
				break;
			case "q3":
			case "q6":
			case "q9":
			case "q10":
			case "q14":
			case "q15":
			case "q18":
			case "q19":
				currentCube = GameObject.Find ("q3");
				break;
			case "q5":
			case "q13":
				if (Random.Range (0, 2) == 0) {
					currentCube = GameObject.Find ("q2");
				} else {
					currentCube = GameObject.Find ("q3");
				}
				break;
			}
			firstPass = true;
		}
		// Example: a player on q13 gives a coin flip between q4 and q5, while a player on q1 sends
		// the enemy straight back to q1.
		if ((currentCube.gameObject.name == "q2")&&(!firstPass)) {
			Debug.Log ("player Cube = " + player.GetComponent<characterControllerSurvive> ().currentCube.name);
			switch (player.GetComponent<characterControllerSurvive> ().currentCube.gameObject.name) {
			case "q1":
				currentCube = GameObject.Find ("q1");
				break;
			case "q3":
			case "q6":
			case "q10":
			case "q15":
				if (Random.Range (0, 2) == 0) {
					currentCube = GameObject.Find ("q1");
				} else {
					currentCube = GameObject.Find ("q5");
				}
				break;
			case "q8":
			case "q12":
			case "q13":
			case "q16":
			case "q17":
			case "q18":
				if (Random.Range (0, 2) == 0) {
					currentCube = GameObject.Find ("q4");
				} else {
					currentCube = GameObject.Find ("q5");
				}
				break;
			case "q4":
			case "q7":
			case "q11":
				currentCube = GameObject.Find ("q4");
				break;
			case "q5":
			case "q9":
			case "q14":
			case "q19":
				currentCube = GameObject.Find ("q5");
				break;
			}
			firstPass = true;
		}
		// Mirror of the q2 block. A player on q6, q10 or q15 sends the enemy to q6, and a player
		// on q5, q8, q12 or q16 sends it to q5.
		if ((currentCube.gameObject.name == "q3")&&(!firstPass)) {
			Debug.Log ("player Cube = " + player.GetComponent<characterControllerSurvive> ().currentCube.name);
			switch (player.GetComponent<characterControllerSurvive> ().currentCube.gameObject.name) {
			case "q1":
				currentCube = GameObject.Find ("q1");
				break;
			case "q2":
			case "q4":
			case "q7":
			case "q11":
				if (Random.Range (0, 2) == 0) {
					currentCube = GameObject.Find ("q1");
				} else {
					currentCube = GameObject.Find ("q5");
				}
				break;
			case "q9":
			case "q13":
			case "q14":
			case "q17":
			case "q18":
			case "q19":
				if (Random.Range (0, 2) == 0) {
					currentCube = GameObject.Find ("q5");
				} else {
					currentCube = GameObject.Find ("q6");
				}
				break;
			case "q6":
			case "q10":
			case "q15":
				currentCube = GameObject.Find ("q6");
				break;
			case "q5":
			case "q8":
			case "q12":
			case "q16":
				currentCube = GameObject.Find ("q5");
				break;
			}
			firstPass = true;
		}
		// Example: a player on q12, q16 or q17 gives a coin flip between q7 and q8.
		if ((currentCube.gameObject.name == "q4")&&(!firstPass)) {
			Debug.Log ("player Cube = " + player.GetComponent<characterControllerSurvive> ().currentCube.name);
			switch (player.GetComponent<characterControllerSurvive> ().currentCube.gameObject.name ) {
			case "q1":
			case "q2":
				currentCube = GameObject.Find ("q2");
				break;
			case "q3":
			case "q5":
			case "q6":
			case "q9":
			case "q10":
			case "q14":
			case "q15":
			case "q19":
				if (Random.Range (0, 2) == 0) {
					currentCube = GameObject.Find ("q2");
				} else {
					currentCube = GameObject.Find ("q8");
				}
				break;
			case "q7":
			case "q11":
				currentCube = GameObject.Find ("q7");
				break;
			case "q8":
			case "q13":
			case "q18":
				currentCube = GameObject.Find ("q8");
				break;
			case "q12":
			case "q16":
			case "q17":
				if (Random.Range (0, 2) == 0) {
					currentCube = GameObject.Find ("q7");
				} else {
					currentCube = GameObject.Find ("q8");
				}
				break;
			}
			firstPass = true;
		}
		// A player on q1 gives a coin flip between q2 and q3. Each other listed cube leads to one
		// or two of q2, q3, q8 and q9.
		if ((currentCube.gameObject.name == "q5")&&(!firstPass)) {
			
			Debug.Log ("player Cube = " + player.GetComponent<characterControllerSurvive> ().currentCube.name);
			
			switch (player.GetComponent<characterControllerSurvive> ().currentCube.gameObject.name ) {
			
			case "q1":
				if (Random.Range (0, 2) == 0) {
					currentCube = GameObject.Find ("q2");
				} else {
					currentCube = GameObject.Find ("q3");
				}
				break;
			case "q2":
				currentCube = GameObject.Find ("q2");
				break;
			case "q3":
				currentCube = GameObject.Find ("q3");
				break;
			case "q4":
			case "q7":
			case "q11":
				if (Random.Range (0, 2) == 0) {
					currentCube = GameObject.Find ("q2");
				} else {
					currentCube = GameObject.Find ("q8");
				}
				break;
			case "q6":
			case "q10":
			case "q15":
				if (Random.Range (0, 2) == 0) {
					currentCube = GameObject.Find ("q3");
				} else {
					currentCube = GameObject.Find ("q9");
				}
				break;
			case "q8":
			case "q12":
			case "q16":
				currentCube = GameObject.Find ("q8");
				break;
			case "q9":
			case "q14":
			case "q19":
				currentCube = GameObject.Find ("q9");
				break;
			case "q13":
			case "q17":
			case "q18":
				if (Random.Range (0, 2) == 0) {
					currentCube = GameObject.Find ("q8");
				} else {
					currentCube = GameObject.Find ("q9");
				}
				break;
			}
			firstPass = true;
		}
		// Example: a player on q14, q18 or q19 gives a coin flip between q9 and q10.
		if ((currentCube.gameObject.name == "q6")&&(!firstPass)) {

			Debug.Log ("player Cube = " + player.GetComponent<characterControllerSurvive> ().currentCube.name);

			switch (player.GetComponent<characterControllerSurvive> ().currentCube.gameObject.name ) {

			case "q1":
			case "q3":
				currentCube = GameObject.Find ("q3");
				break;
			case "q2":
			case "q5":
			case "q4":
			case "q7":
			case "q8":
			case "q11":
			case "q12":
			case "q16":
				if (Random.Range (0, 2) == 0) {
					currentCube = GameObject.Find ("q3");
				} else {
					currentCube = GameObject.Find ("q9");
				}
				break;
			case "q10":
			case "q15":
				currentCube = GameObject.Find ("q10");
				break;
			case "q9":
			case "q13":
			case "q17":
				currentCube = GameObject.Find ("q9");
				break;
			case "q14":
			case "q18":
			case "q19":
				if (Random.Range (0, 2) == 0) {
					currentCube = GameObject.Find ("q9");
				} else {
					currentCube = GameObject.Find ("q10");
				}
				break;
			}
			firstPass = true;
		}
		// From q7 a player on q11 is reached directly. Every other listed cube leads to q4, q11 or
		// q12.
		if ((currentCube.gameObject.name == "q7")&&(!firstPass)) {
			Debug.Log ("player Cube = " + player.GetComponent<characterControllerSurvive> ().currentCube.name);
			switch (player.GetComponent<characterControllerSurvive> ().currentCube.gameObject.name ) {
			case "q1":
			case "q2":
			case "q4":
				currentCube = GameObject.Find ("q4");
				break;
			// This is the one block in this method that acts on reaching the player. If no cherry
			// was used, the player gets killedBy through SendMessage and this enemy is destroyed.
			// Otherwise killedByCherry makes Update divert the enemy on a later frame. Destroy
			// takes effect at the end of the frame, so this pass still sets currentCube and runs
			// on to its first yield.
			case "q11":
				Debug.Log ("Qqqqqqqqqquby! This one");
				if (player.GetComponent<characterControllerSurvive> ().cherryUsed == false) {
					player.SendMessage ("killedBy");
					Destroy (this.gameObject);
				} else {
					killedByCherry = true;
				}
				currentCube = GameObject.Find ("q11");
				break;;
			case "q12":
			case "q17":
				currentCube = GameObject.Find ("q12");
				break;
			case "q3":
			case "q5":
			case "q6":
			case "q8":
			case "q9":
			case "q10":
			case "q13":
			case "q14":
			case "q15":
			case "q18":
			case "q19":
				if (Random.Range (0, 2) == 0) {
					currentCube = GameObject.Find ("q4");
				} else {
					currentCube = GameObject.Find ("q12");
				}
				break;
			case "q16":
				if (Random.Range (0, 2) == 0) {
					currentCube = GameObject.Find ("q11");
				} else {
					currentCube = GameObject.Find ("q12");
				}
				break;
			}
			firstPass = true;
		}
		// From here on the blocks log nothing. Example: a player on q17 gives a coin flip between
		// q12 and q13.
		if ((currentCube.gameObject.name == "q8")&&(!firstPass)) {
			switch (player.GetComponent<characterControllerSurvive> ().currentCube.gameObject.name) {
			case "q1":
			case "q2":
			case "q3":
				if (Random.Range (0, 2) == 0) {
					currentCube = GameObject.Find ("q4");
				} else {
					currentCube = GameObject.Find ("q5");
				}
				break;
			case "q4":
				currentCube = GameObject.Find ("q4");
				break;
			case "q5":
				currentCube = GameObject.Find ("q5");
				break;
			case "q6":
			case "q9":
			case "q10":
			case "q14":
			case "q15":
			case "q19":
				if (Random.Range (0, 2) == 0) {
					currentCube = GameObject.Find ("q5");
				} else {
					currentCube = GameObject.Find ("q13");
				}
				break;
			case "q7":
			case "q11":
				if (Random.Range (0, 2) == 0) {
					currentCube = GameObject.Find ("q4");
				} else {
					currentCube = GameObject.Find ("q12");
				}
				break;
			case "q12":
			case "q16":
				currentCube = GameObject.Find ("q12");
				break;
			case "q13":
			case "q18":
				currentCube = GameObject.Find ("q13");
				break;
			case "q17":
				if (Random.Range (0, 2) == 0) {
					currentCube = GameObject.Find ("q12");
				} else {
					currentCube = GameObject.Find ("q13");
				}
				break;
			}
			firstPass = true;
		}
		// Example: a player on q10 or q15 gives a coin flip between q6 and q14, and a player on
		// q18 one between q13 and q14.
		if ((currentCube.gameObject.name == "q9")&&(!firstPass)) {
			switch (player.GetComponent<characterControllerSurvive> ().currentCube.gameObject.name ) {
			case "q1":
			case "q2":
			case "q3":
				if (Random.Range (0, 2) == 0) {
					currentCube = GameObject.Find ("q5");
				} else {
					currentCube = GameObject.Find ("q6");
				}
				break;
			case "q5":
				currentCube = GameObject.Find ("q5");
				break;
			case "q6":
				currentCube = GameObject.Find ("q6");
				break;
			case "q4":
			case "q8":
			case "q7":
			case "q11":
			case "q12":
			case "q16":
				if (Random.Range (0, 2) == 0) {
					currentCube = GameObject.Find ("q5");
				} else {
					currentCube = GameObject.Find ("q13");
				}
				break;
			case "q10":
			case "q15":
				if (Random.Range (0, 2) == 0) {
					currentCube = GameObject.Find ("q6");
				} else {
					currentCube = GameObject.Find ("q14");
				}
				break;
			case "q13":
			case "q17":
				currentCube = GameObject.Find ("q13");
				break;
			case "q14":
			case "q19":
				currentCube = GameObject.Find ("q14");
				break;
			case "q18":
				if (Random.Range (0, 2) == 0) {
					currentCube = GameObject.Find ("q13");
				} else {
					currentCube = GameObject.Find ("q14");
				}
				break;
			}
			firstPass = true;
		}
		// Example: a player on q15 sends the enemy straight to q15, and a player on q19 gives a
		// coin flip between q14 and q15.
		if ((currentCube.gameObject.name == "q10")&&(!firstPass)) {
			switch (player.GetComponent<characterControllerSurvive> ().currentCube.gameObject.name ) {
			case "q1":
			case "q3":
			case "q6":
				currentCube = GameObject.Find ("q6");
				break;
			case "q15":
				currentCube = GameObject.Find ("q15");
				break;
			case "q14":
			case "q18":
				currentCube = GameObject.Find ("q14");
				break;
			case "q2":
			case "q5":
			case "q4":
			case "q8":
			case "q9":
			case "q7":
			case "q13":
			case "q11":
			case "q12":
			case "q16":
			case "q17":
				if (Random.Range (0, 2) == 0) {
					currentCube = GameObject.Find ("q6");
				} else {
					currentCube = GameObject.Find ("q14");
				}
				break;
			case "q19":
				if (Random.Range (0, 2) == 0) {
					currentCube = GameObject.Find ("q14");
				} else {
					currentCube = GameObject.Find ("q15");
				}
				break;
			}
			firstPass = true;
		}
		// A player on q16 draws the enemy straight there. A player on q11 matches no case, so the
		// enemy stays put.
		if ((currentCube.gameObject.name == "q11")&&(!firstPass)) {
			switch (player.GetComponent<characterControllerSurvive> ().currentCube.gameObject.name) {
			case "q1":
			case "q2":
			case "q4":
			case "q7":
				currentCube = GameObject.Find ("q7");
				break;
			case "q16":
				currentCube = GameObject.Find ("q16");
				break;
			case "q5":
			case "q3":
			case "q6":
			case "q8":
			case "q9":
			case "q10":
			case "q12":
			case "q13":
			case "q14":
			case "q15":
			case "q17":
			case "q18":
			case "q19":
				if (Random.Range (0, 2) == 0) {
					currentCube = GameObject.Find ("q7");
				} else {
					currentCube = GameObject.Find ("q16");
				}
				break; ;
			}
			firstPass = true;
		}
		// Example: a player on q11 gives a coin flip between q7 and q16, while q7, q16 and q17 are
		// taken directly.
		if ((currentCube.gameObject.name == "q12")&&(!firstPass)) {
			switch (player.GetComponent<characterControllerSurvive> ().currentCube.gameObject.name) {
			case "q3":
			case "q5":
			case "q8":
				currentCube = GameObject.Find ("q8");
				break;
			case "q17":
				currentCube = GameObject.Find ("q17");
				break;
			case "q16":
				currentCube = GameObject.Find ("q16");
				break;
			case "q7":
				currentCube = GameObject.Find ("q7");
				break;
			case "q1":
			case "q2":
			case "q4":
				if (Random.Range (0, 2) == 0) {
					currentCube = GameObject.Find ("q7");
				} else {
					currentCube = GameObject.Find ("q8");
				}
				break;
			case "q11":
				if (Random.Range (0, 2) == 0) {
					currentCube = GameObject.Find ("q7");
				} else {
					currentCube = GameObject.Find ("q16");
				}
				break;
			case "q6":
			case "q9":
			case "q10":
			case "q13":
			case "q14":
			case "q15":
			case "q18":
			case "q19":
				if (Random.Range (0, 2) == 0) {
					currentCube = GameObject.Find ("q8");
				} else {
					currentCube = GameObject.Find ("q17");
				}
				break;
			}
			firstPass = true;
		}
		// A player on q17 or q18 is reached directly. Example: a player on q10 gives a coin flip
		// between q9 and q18.
		if ((currentCube.gameObject.name == "q13")&&(!firstPass)) {
			switch (player.GetComponent<characterControllerSurvive> ().currentCube.gameObject.name) {
			case "q1":
			case "q2":
			case "q3":
			case "q5":
				if (Random.Range (0, 2) == 0) {
					currentCube = GameObject.Find ("q8");
				} else {
					currentCube = GameObject.Find ("q9");
				}
				break;
			case "q4":
			case "q8":
				currentCube = GameObject.Find ("q8");
				break;
			case "q6":
			case "q9":
				currentCube = GameObject.Find ("q9");
				break;
			case "q7":
			case "q11":
			case "q12":
			case "q16":
				if (Random.Range (0, 2) == 0) {
					currentCube = GameObject.Find ("q8");
				} else {
					currentCube = GameObject.Find ("q17");
				}
				break;
			case "q10":
			case "q14":
			case "q15":
			case "q19":
				if (Random.Range (0, 2) == 0) {
					currentCube = GameObject.Find ("q9");
				} else {
					currentCube = GameObject.Find ("q18");
				}
				break;
			case "q17":
				currentCube = GameObject.Find ("q17");
				break;
			case "q18":
				currentCube = GameObject.Find ("q18");
				break;
			}
			firstPass = true;
		}
		// Example: a player on q15 gives a coin flip between q10 and q19, while q10, q18 and q19
		// are taken directly.
		if ((currentCube.gameObject.name == "q14")&&(!firstPass)) {
			switch (player.GetComponent<characterControllerSurvive> ().currentCube.gameObject.name ) {
			case "q2":
			case "q5":
			case "q9":
				currentCube = GameObject.Find ("q9");
				break;
			case "q18":
				currentCube = GameObject.Find ("q18");
				break;
			case "q19":
				currentCube = GameObject.Find ("q19");
				break;
			case "q10":
				currentCube = GameObject.Find ("q10");
				break;
			case "q1":
			case "q3":
			case "q6":
				if (Random.Range (0, 2) == 0) {
					currentCube = GameObject.Find ("q10");
				} else {
					currentCube = GameObject.Find ("q9");
				}
				break;
			case "q15":
				if (Random.Range (0, 2) == 0) {
					currentCube = GameObject.Find ("q10");
				} else {
					currentCube = GameObject.Find ("q19");
				}
				break;
			case "q4":
			case "q7":
			case "q8":
			case "q13":
			case "q11":
			case "q12":
			case "q16":
			case "q17":
				if (Random.Range (0, 2) == 0) {
					currentCube = GameObject.Find ("q9");
				} else {
					currentCube = GameObject.Find ("q18");
				}
				break;
			}
			firstPass = true;
		}
		// A player on q19 is reached directly. Every other listed cube leads to q10, or to a coin
		// flip between q10 and q19.
		if ((currentCube.gameObject.name == "q15")&&(!firstPass)) {
			switch (player.GetComponent<characterControllerSurvive> ().currentCube.gameObject.name) {
			case "q1":
			case "q3":
			case "q6":
			case "q10":
				currentCube = GameObject.Find ("q10");
				break;
			case "q19":
				currentCube = GameObject.Find ("q19");
				break;
			case "q2":
			case "q5":
			case "q4":
			case "q8":
			case "q9":
			case "q7":
			case "q12":
			case "q13":
			case "q14":
			case "q11":
			case "q17":
			case "q18":
			case "q16":
				if(Random.Range(0,2) == 0){ 
					currentCube = GameObject.Find ("q10");
				}else{
					currentCube = GameObject.Find("q19"); 
				}
				break;
			}
			firstPass = true;
		}
		// Apart from q11, which is taken directly, every listed player cube leads to q12 or to a
		// coin flip between q11 and q12.
		if ((currentCube.gameObject.name == "q16")&&(!firstPass)) {
			switch (player.GetComponent<characterControllerSurvive> ().currentCube.gameObject.name) {
			case "q11":
				currentCube = GameObject.Find ("q11");
				break;
			case "q3":
			case "q5":
			case "q8":
			case "q12":
			case "q17":
			case "q13":
			case "q9":
			case "q6":
			case "q10":
			case "q14":
			case "q18":
			case"q19":
			case "q15":
				currentCube = GameObject.Find ("q12");
				break;
			case "q7":
			case "q4":
			case "q2":
			case "q1":
				if (Random.Range (0, 2) == 0) {
					currentCube = GameObject.Find ("q11");
				} else {
					currentCube = GameObject.Find ("q12");
				}
				break; 
			}
			firstPass = true;
		}
		// Every listed case leads back to q12 or q13. Example: a player on q4 gives a coin flip
		// between them.
		if ((currentCube.gameObject.name == "q17")&&(!firstPass)) {
			switch (player.GetComponent<characterControllerSurvive> ().currentCube.gameObject.name) {
			case "q12":
			case "q7":
			case "q11":
			case "q16":
				currentCube = GameObject.Find ("q12");
				break;
			case "q13":
			case "q9":
			case "q6":
			case "q10":
			case "q14":
			case "q18":
			case "q15":
			case "q19":
				currentCube = GameObject.Find ("q13");
				break;
			case "q1":
			case "q2":
			case "q3":
			case "q4":
			case "q5":
			case "q8":
				if (Random.Range (0, 2) == 0) {
					currentCube = GameObject.Find ("q12");
				} else {
					currentCube = GameObject.Find ("q13");
				}
				break;
			}
			firstPass = true;
		}
		// Every listed case leads back to q13 or q14. Example: a player on q9 gives a coin flip
		// between them.
		if ((currentCube.gameObject.name == "q18")&&(!firstPass)) {
			switch (player.GetComponent<characterControllerSurvive> ().currentCube.gameObject.name) {
			case "q14":
			case "q10":
			case "q15":
			case "q19":
				currentCube = GameObject.Find ("q14");
				break;
			case "q13":
			case "q8":
			case "q4":
			case "q7":
			case "q12":
			case "q17":
			case "q11":
			case "q16":
				currentCube = GameObject.Find ("q13");
				break;
			case "q1":
			case "q2":
			case "q3":
			case "q6":
			case "q5":
			case "q9":
				if (Random.Range (0, 2) == 0) {
					currentCube = GameObject.Find ("q13");
				} else {
					currentCube = GameObject.Find ("q14");
				}
				break;
			}
			firstPass = true;
		}
		// A player on q15 is reached directly. A player on q1, q3, q6 or q10 gives a coin flip
		// between q15 and q14, and the rest lead to q14.
		if ((currentCube.gameObject.name == "q19")&&(!firstPass)) {
			switch (player.GetComponent<characterControllerSurvive> ().currentCube.gameObject.name) {
			case "q15":
				currentCube = GameObject.Find ("q15");
				break;
			case "q10":
			case "q6":
			case "q3":
			case "q1":
				if (Random.Range (0, 2) == 0) {
					currentCube = GameObject.Find ("q15");
				} else {
					currentCube = GameObject.Find ("q14");
				}
				break;
			case "q2":
			case "q5":
			case "q9":
			case "q14":
			case "q18":
			case "q13":
			case "q8":
			case "q4":
			case "q7":
			case "q12":
			case "q17":
			case "q16":
			case "q11":
				currentCube = GameObject.Find ("q14");
				break;
			}
			firstPass = true;
		}
		// Shared hop once a block has picked the cube: a 1 s glide with the label check at 0.3 s,
		// then a 2 s rest before the next pass.
		isMoved = true;
		yield return new WaitForSeconds(0.3f);
		TntSmile();
		yield return new WaitForSeconds(0.7f);
		isMoved = false;
		yield return new WaitForSeconds (2f);
		// Each pass starts its successor and then ends. Only StopAllCoroutines in Update, or the
		// object's destruction, ends the chain.
		StartCoroutine (moveRedBot ());
	}
	/// <summary>
	/// Started by Update after StopAllCoroutines. It glides toward cherryExit1 at speed 5 for 1 s,
	/// then destroys the enemy.
	/// </summary>
	IEnumerator moveCherryExit( GameObject target){ 
		currentCube = target;
		transform.rotation = new Quaternion (transform.rotation.x, 220f, transform.rotation.z, -100f);
		isMoved = true;
		yield return new WaitForSeconds(1f);
		isMoved = false;
		Destroy (this.gameObject);
	}
	/// <summary>
	/// Random walk like moveRandom but at half the timing: 0.15 s to the label check and 1 s per
	/// hop in all. After the label check, it also paints each landed cube's own MeshRenderer with
	/// the player's loseColor.
	/// </summary>
	IEnumerator moveRandomColorer( GameObject target){ 
		currentCube = target;
		transform.rotation = new Quaternion (transform.rotation.x, 220f, transform.rotation.z, -100f);
		isMoved = true;
		yield return new WaitForSeconds(0.15f);
		TntSmile();
		// The colour goes on the cube itself, while TntSmile recolours the cube's first child.
		currentCube.GetComponent<MeshRenderer> ().material.color = GameObject.Find ("Player(Clone)").GetComponent<characterControllerSurvive> ().loseColor;
		yield return new WaitForSeconds(0.35f);
		isMoved = false;
		yield return new WaitForSeconds(0.5f);
		// As in moveRandom, q15 and cubes without a bottom link send the enemy to qExitMiddle.
		// Here, though, a coin pick of the right link is checked for null first.
		if (currentCube.name == "q15") {
			currentCube = GameObject.Find ("qExitMiddle");
			speed = 2f;
			StartCoroutine (moveSlimeExit (currentCube));
		} else {
			if (currentCube.GetComponent<nearestCubes> ().bottom != null) {
				if (Random.Range (0, 2) == 0) {
					StartCoroutine (moveRandomColorer (currentCube.GetComponent<nearestCubes> ().bottom));
				} else if (currentCube.GetComponent<nearestCubes> ().right != null) {
					StartCoroutine (moveRandomColorer (currentCube.GetComponent<nearestCubes> ().right));
				} else {
					currentCube = GameObject.Find ("qExitMiddle");
				}
			} else {
				currentCube = GameObject.Find ("qExitMiddle");
				speed = 2f;
				StartCoroutine (moveSlimeExit (currentCube));
			}
		}
	}
	/// <summary>
	/// Reads the label text through the Temporary component on the landed cube's first child, so
	/// each cube a walk lands on needs that child. A TNT label sets killedByCherry, spawns tntFx
	/// and plays the explosion; a 30 label spawns smilefx higher up and plays the smile sound. Both
	/// recolour the child to the colour of the object named 19 and clear the label to a single
	/// space, so each label fires only once.
	/// </summary>
	void TntSmile(){
		if (currentCube.transform.GetChild (0).GetComponent<Temporary> ().text.GetComponent<Text> ().text == "TNT") {
			// Update picks up this flag on a later frame and diverts the enemy to cherryExit1,
			// which ends whichever walk is running.
			killedByCherry = true;
			Transform t = Instantiate(tntFx, new Vector3(transform.position.x, transform.position.y+0.5f, transform.position.z), transform.rotation) as Transform;
			localAudioSource.PlayOneShot (soundExlpode,1f);
			currentCube.transform.GetChild (0).GetComponent<MeshRenderer> ().material.color = GameObject.Find ("19").GetComponent<MeshRenderer> ().material.color;
			currentCube.transform.GetChild (0).GetComponent<Temporary>().text.GetComponent<Text>().text = " ";
		}
		// By now a TNT label has been cleared to a single space, so this check sees the updated
		// text and cannot also fire for it.
		if (currentCube.transform.GetChild (0).GetComponent<Temporary> ().text.GetComponent<Text> ().text == "30") {
			currentCube.transform.GetChild (0).GetComponent<MeshRenderer> ().material.color = GameObject.Find ("19").GetComponent<MeshRenderer> ().material.color;
			currentCube.transform.GetChild (0).GetComponent<Temporary>().text.GetComponent<Text>().text = " ";
			Transform t = Instantiate(smilefx, new Vector3(transform.position.x, transform.position.y+4f, transform.position.z), transform.rotation) as Transform;
			localAudioSource.PlayOneShot (soundSmile,1f);
		}
	}
}
