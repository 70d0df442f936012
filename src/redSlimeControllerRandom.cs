/*
 * Moves a slime from q0 over linked cubes, picking the bottom or right neighbour with equal odds
 * at the start and at every step. At the end it sends the slime slowly to qExitMiddle and destroys
 * it. moveSlime sets currentCube and the moved flag for one second of travel, rests a second, then
 * starts the next step as a new coroutine. Update reads those fields each frame.
 */
using UnityEngine;
using System.Collections;

public class redSlimeControllerRandom : MonoBehaviour {

	public GameObject currentCube;
	bool moved;
	Animator anim;
	float speed;
	int side;
	void Start () {
		speed = 20f;
		anim = GetComponent<Animator>();
		currentCube = GameObject.Find ("q0");
		if (Random.Range (0, 2) == 0) {
			StartCoroutine (moveSlime (currentCube.GetComponent<nearestCubes> ().bottom));
		} else {
			StartCoroutine (moveSlime (currentCube.GetComponent<nearestCubes> ().right));
		}
	}

	void Update () {
		if (moved) {
			anim.SetInteger ("State", 1);
			// Slerp with t = deltaTime × speed covers a share of the remaining gap each frame. At
			// 60 fps, speed 20 covers about a third of it per frame, and speed 2 on the exit about
			// a thirtieth, so the exit leg drifts far more slowly within its one second.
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
		// A cube missing either link (q15 has no right one) ends the walk.
		if (currentCube.GetComponent<nearestCubes>().bottom != null && currentCube.GetComponent<nearestCubes>().right != null) {
			if (Random.Range (0, 2) == 0) {
				StartCoroutine (moveSlime (currentCube.GetComponent<nearestCubes> ().bottom));
			} else {
				StartCoroutine(moveSlime(currentCube.GetComponent<nearestCubes>().right));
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
