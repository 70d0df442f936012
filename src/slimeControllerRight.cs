/*
 * Moves a slime from q0 along right links only, with a second of travel and a second of rest per
 * cube, until it reaches a cube with no right neighbour. It then heads to qExitRight at a tenth of
 * the speed and is destroyed one second later.
 */
using UnityEngine;
using System.Collections;

public class slimeControllerRight : MonoBehaviour {

	public GameObject currentCube;
	bool moved;
	Animator anim;
	float speed;
	void Start () {
		speed = 20f;
		anim = GetComponent<Animator>();
		currentCube = GameObject.Find ("q0");
		StartCoroutine(moveSlime(currentCube.GetComponent<nearestCubes>().right));


	}

	void Update () {
		if(moved){
			anim.SetInteger("State",1);
			transform.position = Vector3.Slerp(transform.position, new Vector3(currentCube.transform.position.x, currentCube.transform.position.y + 1.1f,currentCube.transform.position.z),Time.deltaTime * speed);
		}else{
			anim.SetInteger("State",0);
		}
	}

	IEnumerator moveSlime(GameObject target){
		currentCube = target;
		// Steps along the row use a different w component from the exit rotation, so the slime's
		// rotation changes when it leaves.
		transform.rotation = new Quaternion (transform.rotation.x, 220, transform.rotation.z, 115);
		moved = true;
		yield return new WaitForSeconds(1f);
		moved = false;
		yield return new WaitForSeconds(1f);
		if (currentCube.GetComponent<nearestCubes>().right != null) {
			StartCoroutine (moveSlime (currentCube.GetComponent<nearestCubes> ().right));
		} else {
			currentCube = GameObject.Find("qExitRight");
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
