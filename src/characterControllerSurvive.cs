using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class characterControllerSurvive : MonoBehaviour
{
	public GameObject currentCube;
	private Animator anim;
	public bool isControllable;
	public bool isMoved;
	public bool imDead;
	public bool gameStart;
	public bool cherryUsed;
	public GameObject uiLose;
	public GameObject uiWin;
	public GameObject canvasPrefab;
	public GameObject smokeFx;
	public GameObject starFx;
	public Color winColor;
	public Color loseColor;
	public AudioClip soundSmile;
	public AudioClip soundExlpode;

	public int score;
	private Text scoreText;
	public Text coinText;
	private leveController multiplier;

	private State statement;
	public int thisLevel;
	
	enum State
	{
		Idle,
		Jump,
		Dead
	};

	void Awake ()
	{
		// Found in Awake, not Start: adsController and Share write it in the puzzle scene, where
		// this component is disabled right after the player is spawned, before its Start.
		coinText = GameObject.Find ("coinText").GetComponent<Text> ();
	}

	void Start ()
	{
		// The board's first-stage colours as leveController paints them; landings compare against
		// them exactly.
		winColor = new Color (4f / 255f, 124f / 255f, 242f / 255f);
		loseColor = new Color (137f / 255f, 217f / 255f, 255f / 255f);
		scoreText = GameObject.Find ("realScore").GetComponent<Text> ();
		anim = GetComponent<Animator>();
		Transform a = Instantiate(canvasPrefab, new Vector3 (transform.position.x, transform.position.y + 1, transform.position.z), transform.rotation) as Transform;
		// Requires an active object named enemyController holding an enemyController component
		// when Start runs.
		thisLevel = GameObject.Find("enemyController").GetComponent<enemyController>().level;
		currentCube = GameObject.Find("q1");
		multiplier = GameObject.Find("enemyController").GetComponent<leveController>();
	}

	void Update ()
	{
		if(isControllable == true && !isMoved)
		{
			if (Input.GetButtonUp("Right"))
			{
				if(currentCube.GetComponent<nearestCubes>().right != null)
				{
					transform.rotation = new Quaternion(transform.rotation.x, 220, transform.rotation.z, 115);			StartCoroutine(moveCharacter (currentCube.GetComponent<nearestCubes>().right));
				}
			}
			
			if (Input.GetButtonUp("Left"))
			{
				if(currentCube.GetComponent<nearestCubes>().left != null)
				{
					transform.rotation = new Quaternion(transform.rotation.x, 220, transform.rotation.z, -550);			
					StartCoroutine(moveCharacter (currentCube.GetComponent<nearestCubes>().left));
				}
			}
			
			if (Input.GetButtonUp("Top"))
			{
				if(currentCube.GetComponent<nearestCubes>().top != null)
				{
					transform.rotation = new Quaternion(transform.rotation.x, 220, transform.rotation.z, 500);
					StartCoroutine(moveCharacter(currentCube.GetComponent<nearestCubes>().top));
				}
			}
			
			if (Input.GetButtonUp("Bottom"))
			{
				if(currentCube.GetComponent<nearestCubes>().bottom != null)
				{
					transform.rotation = new Quaternion(transform.rotation.x, 220, transform.rotation.z, -100);
					StartCoroutine(moveCharacter (currentCube.GetComponent<nearestCubes>().bottom));
				}
			}
		}
		
		if(statement == State.Jump)
		{
			anim.SetInteger ("State", 1);
			transform.position = Vector3.Slerp(transform.position, new Vector3(currentCube.transform.position.x, currentCube.transform.position.y+1, currentCube.transform.position.z), Time.deltaTime * 20);
		}
		if(statement == State.Idle)
		{
			anim.SetInteger ("State", 0);
		}
		
		if(statement == State.Dead)
		{
			// While dead, the character keeps easing toward the last cube it targeted.
			transform.position = Vector3.Slerp(transform.position, new Vector3(currentCube.transform.position.x, currentCube.transform.position.y+1, currentCube.transform.position.z), Time.deltaTime * 20);
			anim.SetInteger ("State", 2);
		}
		
		// scoreText is found in Start, so an active "realScore" Text must be in the scene by then.
		scoreText.text = score.ToString();
	}
	
	/// <summary>
	/// An enemy is destroyed on contact and the death routine runs; a small star is destroyed and a
	/// star effect is spawned slightly above it and 0.5 closer on z.
	/// </summary>
	public void OnTriggerEnter(Collider myTrigger)
	{
		if(myTrigger.gameObject.tag == "Cherry")
		{
			StartCoroutine(cherry ());
			Destroy (myTrigger.gameObject);
		}
		
		if(myTrigger.gameObject.tag == "Enemy")
		{
			Destroy (myTrigger.gameObject);
			StartCoroutine(dead ());
		}
		
		if(myTrigger.gameObject.tag == "starSmall")
		{
			Destroy (myTrigger.gameObject);
			Transform a = Instantiate(starFx, new Vector3 (myTrigger.transform.position.x, myTrigger.transform.position.y+1, myTrigger.transform.position.z -0.5f), transform.rotation) as Transform;
		}
  	}
	
	public void inputBottom()
	{
		if(isControllable == false || isMoved || currentCube.GetComponent<nearestCubes>().bottom == null)
		{
			return;
		}
		transform.rotation = new Quaternion(transform.rotation.x, 220, transform.rotation.z, -100);
		StartCoroutine(moveCharacter (currentCube.GetComponent<nearestCubes>().bottom));
	}
	
	public void inputTop()
	{
		if(isControllable == false || isMoved || currentCube.GetComponent<nearestCubes>().top == null)
		{
			return;
		}
		
		transform.rotation = new Quaternion(transform.rotation.x, 220, transform.rotation.z, 500);
		StartCoroutine(moveCharacter (currentCube.GetComponent<nearestCubes>().top));
	}
	
	public void inputRight()
	{
		if(isControllable == false || isMoved || currentCube.GetComponent<nearestCubes>().right == null)
		{
			return;
		}
		
		transform.rotation = new Quaternion(transform.rotation.x, 220, transform.rotation.z, 115);
		StartCoroutine(moveCharacter (currentCube.GetComponent<nearestCubes>().right));
	}
	
	public void inputLeft()
	{
		if(isControllable == false || isMoved || currentCube.GetComponent<nearestCubes>().left == null)
		{
			return;
		}
		
		transform.rotation = new Quaternion(transform.rotation.x, 220, transform.rotation.z, -550);
		StartCoroutine(moveCharacter (currentCube.GetComponent<nearestCubes>().left));
	}
	
	IEnumerator dead()
	{
		// Input is cut first so no further moves begin once death starts.
		isControllable = false;
		statement = State.Dead;
		// Deactivating the enemyController object stops everything on it for the rest of the
		// round; GameObject.Find does not locate inactive objects, so a second call here would
		// fail.
		GameObject.Find("enemyController").gameObject.SetActive(false);
		Transform smokeFxs = Instantiate(smokeFx, new Vector3(transform.position.x, transform.position.y+1, transform.position.z), transform.rotation) as Transform;
		yield return new WaitForSeconds(2f);
		imDead = true;
		Debug.Log("I'm dead");
	}
	
	/// <summary>
	/// Sent by the hunting enemy when it reaches the player's cube.
	/// </summary>
	public void killedBy()
	{
		StartCoroutine(dead ());
	}
	
	public void cherryUse()
	{
		StartCoroutine(cherry ());
	}
	
	/// <summary>
	/// cherryUsed is true for 5 s; the first timer to end clears it.
	/// </summary>
	IEnumerator cherry()
	{
		cherryUsed = true;
		yield return new WaitForSeconds(5f);
		cherryUsed = false;
	}
	
	public void pauseStarter()
	{
		isControllable = false;
		Time.timeScale = 0f;
	}
	
	public void pauseStopper()
	{
		Time.timeScale = 1f;
		// Resuming does not give control back to a dead player.
		if (statement != State.Dead)
		{
			isControllable = true;
		}
	}
	
	/// <summary>
	/// Sent by leveController once the first move ends the arcade hint. leveController has already
	/// reset the board; the player has nothing to undo, since no landing has scored yet.
	/// </summary>
	public void hintControl()
	{
	}
	
	IEnumerator moveCharacter(GameObject target)
	{
		gameStart = true;
		isMoved = true;
		// The target is committed before the wait; input is refused until the landing clears
		// isMoved, so only one move runs at a time.
		currentCube = target;
		
		statement = State.Jump;
		yield return new WaitForSeconds(0.2f);
		
		
		// Keeps Dead from being overwritten when the player dies mid-jump, which would bring back
		// the idle animation.
		if (statement != State.Dead) 
		{
			statement = State.Idle;
		}
		
		// A cube's colour alternates between winColor and loseColor on every landing, and each
		// flip scores one point; a cube in any other colour is left unchanged and scores nothing.
		if(currentCube.GetComponent<MeshRenderer>().material.color == winColor)
		{
			currentCube.GetComponent<MeshRenderer>().material.color = loseColor;
			score += 1;
		}
		
		else if(currentCube.GetComponent<MeshRenderer>().material.color == loseColor)
		{
			currentCube.GetComponent<MeshRenderer>().material.color = winColor;
			score += 1;
		}
		
		// The board checks for a stage advance after every landing. dead() deactivates the
		// enemyController object, which then could not start that check.
		if (statement != State.Dead)
		{
			multiplier.colorsStarter();
		}
		isMoved = false;
	}
}
