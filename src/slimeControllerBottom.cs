using UnityEngine;
using System.Collections;

/// <summary>
/// Slime that moves straight down from "q0" and can be diverted to "cherryExit1" when
/// killedByCherry is set.
/// </summary>
public class slimeControllerBottom : MonoBehaviour {
	public GameObject currentCube;
	bool moved;
	Animator anim;
	float speed;
	/// <summary>
	/// bb makes the cherry exit start only once; without it a new coroutine would start every
	/// frame.
	/// </summary>
	public bool killedByCherry,bb;
	void Start () {
		speed = 20f;
		anim = GetComponent<Animator>();
		currentCube = GameObject.Find ("q0");
		StartCoroutine(moveSlime(currentCube.GetComponent<nearestCubes>().bottom));
	}
	void Update () {
		// Speed 5 is set after the exit coroutine starts, which is fine because Update reads it
		// further down in the same frame.
		if (killedByCherry&&!bb) {
			currentCube =  GameObject.Find ("cherryExit1");
			StopAllCoroutines ();
			StartCoroutine(moveCherryExit(currentCube));
			bb = true;
			speed = 5f;
		}
		if(moved){
			anim.SetInteger("State",1);
			transform.position = Vector3.Slerp(transform.position, new Vector3(currentCube.transform.position.x, currentCube.transform.position.y + 1.1f,currentCube.transform.position.z),Time.deltaTime * speed);
		}else{
			anim.SetInteger("State",0);
		}
	}

	IEnumerator moveSlime(GameObject target){
		currentCube = target;
		transform.rotation = new Quaternion (transform.rotation.x, 220, transform.rotation.z, -100);
		moved = true;
		yield return new WaitForSeconds(1f);
		moved = false;
		yield return new WaitForSeconds(1f);
		// A slime killed as its rest second ends stops the normal path here; it only retargets,
		// and Update then stops this walk and starts the cherry exit.
		if (!killedByCherry) {
			if (currentCube.GetComponent<nearestCubes> ().bottom != null) {
				StartCoroutine (moveSlime (currentCube.GetComponent<nearestCubes> ().bottom));
			} else {
				currentCube = GameObject.Find ("qExitBottom");
				speed = 2f;
				StartCoroutine (moveSlimeExit (currentCube));
			}
		} else {
			currentCube = GameObject.Find("cherryExit1");
		}
	}

	IEnumerator moveSlimeExit(GameObject target){
		currentCube = target;
		transform.rotation = new Quaternion (transform.rotation.x, 220, transform.rotation.z, -100);
		moved = true;
		yield return new WaitForSeconds(1f);
		moved = false;
		Destroy (gameObject);
	}

	IEnumerator moveCherryExit(GameObject target){
		currentCube = target;
		transform.rotation = new Quaternion (transform.rotation.x, 220, transform.rotation.z, -100);
		moved = true;
		yield return new WaitForSeconds(1f);
		moved = false;
		Destroy (gameObject);
	}
}
