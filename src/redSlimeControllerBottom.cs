/*
 * Walks a slime from the cube named q0 across linked cubes, one step every two seconds, then sends
 * it to qExitMiddle and destroys it. Start picks the first step, and each moveSlime call picks the
 * next one and starts it as a fresh coroutine. Update eases the slime toward currentCube while the
 * moved flag is set.
 */
using UnityEngine;
using System.Collections;

public class redSlimeControllerBottom : MonoBehaviour {

	public GameObject currentCube;
	bool moved;
	Animator anim;
	float speed;
	int side;
	void Start () {
		speed = 20f;
		anim = GetComponent<Animator>();
		currentCube = GameObject.Find ("q0");
		StartCoroutine(moveSlime(currentCube.GetComponent<nearestCubes>().bottom));

	}

	void Update () {
		if (moved) {
			anim.SetInteger ("State", 1);
			transform.position = Vector3.Slerp (transform.position, new Vector3 (currentCube.transform.position.x, currentCube.transform.position.y + 1.1f, currentCube.transform.position.z), Time.deltaTime * speed);
		} else {
			anim.SetInteger ("State", 0);
		}
	}

	IEnumerator moveSlime(GameObject target){
		currentCube = target;
		transform.rotation = new Quaternion (transform.rotation.x, 220, transform.rotation.z, -100);
		moved = true;
		yield return new WaitForSeconds(1f);
		moved = false;
		yield return new WaitForSeconds(1f);
		if (currentCube.GetComponent<nearestCubes>().bottom != null) {
			// With side starting at 0, the route is bottom, bottom, then right and bottom in turn.
			// Only the bottom link is checked before any step.
			if (side == 0) {
				StartCoroutine (moveSlime (currentCube.GetComponent<nearestCubes> ().bottom));
				side = 1;
			} else {
				StartCoroutine(moveSlime(currentCube.GetComponent<nearestCubes>().right));
				side = 0;
			}
		} else {
			currentCube = GameObject.Find("qExitMiddle");
			speed = 2f;
			StartCoroutine(moveSlimeExit(currentCube));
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
}
