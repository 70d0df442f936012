/*
 * Moves a slime from q0 to its right neighbour, then right again, then bottom and right in turn,
 * one step every two seconds. It ends with a slow move to qExitMiddle and is destroyed. The side
 * field records which link the next step follows, and Update eases the slime 1.1 units above
 * currentCube while a step is active.
 */
using UnityEngine;
using System.Collections;

public class redSlimeControllerRight : MonoBehaviour {

	public GameObject currentCube;
	bool moved;
	Animator anim;
	float speed;
	int side;
	void Start () {
		speed = 20f;
		anim = GetComponent<Animator>();
		currentCube = GameObject.Find ("q0");
		StartCoroutine(moveSlime(currentCube.GetComponent<nearestCubes>().right));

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
		// A cube with no bottom link, or none on the side the next step takes, ends the walk.
		if (currentCube.GetComponent<nearestCubes>().bottom != null && (side == 1 || currentCube.GetComponent<nearestCubes>().right != null)) {
			// side 0 takes the right link and flips to 1; side 1 takes the bottom link and flips
			// back. Because side starts at 0, the second step is also right.
			if (side == 0) {
				StartCoroutine (moveSlime (currentCube.GetComponent<nearestCubes> ().right));
				side = 1;
			} else {
				StartCoroutine(moveSlime(currentCube.GetComponent<nearestCubes>().bottom));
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
