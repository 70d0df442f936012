/*
 * Moves an object over linked cubes on a fixed route that repeats forever, easing it to 1.1 units
 * above the current target each frame. The route is hard-coded in moveStar as 18 steps of 1.5
 * seconds each: five bottom, four right-then-top pairs, and five left, which makes 27 seconds per
 * lap. At the end of a lap the coroutine restarts itself. Each step changes only currentCube, the
 * rotation and the moved flag that Update reads.
 */
using UnityEngine;
using System.Collections;

public class starGoController : MonoBehaviour {
	public GameObject currentCube;
	bool moved;
	Animator anim;
	float speed;
	void Start () {
		speed = 20f;
		// q0 is only the seed: the first step leaves from here, and later laps leave from wherever
		// the previous lap ended.
		currentCube = GameObject.Find ("q0");
		StartCoroutine(moveStar());
	}
	void Update () {
		if(moved){
			// Speed stays at 20, so each frame covers about a third of the remaining distance at
			// 60 fps.
			transform.position = Vector3.Slerp(transform.position, new Vector3(currentCube.transform.position.x, currentCube.transform.position.y + 1.1f,currentCube.transform.position.z),Time.deltaTime * speed);
		}else{
		}
	}
	
	IEnumerator moveStar(){
		// Each step reads a link of the cube reached by the step before, so every link on the
		// route must be set in the scene.
		currentCube = currentCube.GetComponent<nearestCubes>().bottom;
		transform.rotation = new Quaternion (transform.rotation.x, 220, transform.rotation.z, -100);
		moved = true;
		yield return new WaitForSeconds(1.5f);
		// moved drops to false and is set true again in the same resume by the next step, so
		// Update never sees a pause between steps.
		moved = false;

		currentCube = currentCube.GetComponent<nearestCubes>().bottom;
		transform.rotation = new Quaternion (transform.rotation.x, 220, transform.rotation.z, -100);
		moved = true;
		yield return new WaitForSeconds(1.5f);
		moved = false;

		currentCube = currentCube.GetComponent<nearestCubes>().bottom;
		transform.rotation = new Quaternion (transform.rotation.x, 220, transform.rotation.z, -100);
		moved = true;
		yield return new WaitForSeconds(1.5f);
		moved = false;

		currentCube = currentCube.GetComponent<nearestCubes>().bottom;
		transform.rotation = new Quaternion (transform.rotation.x, 220, transform.rotation.z, -100);
		moved = true;
		yield return new WaitForSeconds(1.5f);
		moved = false;

		currentCube = currentCube.GetComponent<nearestCubes>().bottom;
		transform.rotation = new Quaternion (transform.rotation.x, 220, transform.rotation.z, -100);
		moved = true;
		yield return new WaitForSeconds(1.5f);
		moved = false;

		currentCube = currentCube.GetComponent<nearestCubes>().right;
		// Each direction always uses the same w component (bottom, right, top and left each have
		// their own), so the facing changes only when the direction changes.
		transform.rotation = new Quaternion (transform.rotation.x, 220, transform.rotation.z, 115);
		moved = true;
		yield return new WaitForSeconds(1.5f);
		moved = false;

		currentCube = currentCube.GetComponent<nearestCubes>().top;
		transform.rotation = new Quaternion (transform.rotation.x, 220, transform.rotation.z, 500);
		moved = true;
		yield return new WaitForSeconds(1.5f);
		moved = false;

		currentCube = currentCube.GetComponent<nearestCubes>().right;
		transform.rotation = new Quaternion (transform.rotation.x, 220, transform.rotation.z, 115);
		moved = true;
		yield return new WaitForSeconds(1.5f);
		moved = false;
		
		currentCube = currentCube.GetComponent<nearestCubes>().top;
		transform.rotation = new Quaternion (transform.rotation.x, 220, transform.rotation.z, 500);
		moved = true;
		yield return new WaitForSeconds(1.5f);
		moved = false;
		
		currentCube = currentCube.GetComponent<nearestCubes>().right;
		transform.rotation = new Quaternion (transform.rotation.x, 220, transform.rotation.z, 115);
		moved = true;
		yield return new WaitForSeconds(1.5f);
		moved = false;
		
		currentCube = currentCube.GetComponent<nearestCubes>().top;
		transform.rotation = new Quaternion (transform.rotation.x, 220, transform.rotation.z, 500);
		moved = true;
		yield return new WaitForSeconds(1.5f);
		moved = false;
		
		currentCube = currentCube.GetComponent<nearestCubes>().right;
		transform.rotation = new Quaternion (transform.rotation.x, 220, transform.rotation.z, 115);
		moved = true;
		yield return new WaitForSeconds(1.5f);
		moved = false;
		
		currentCube = currentCube.GetComponent<nearestCubes>().top;
		transform.rotation = new Quaternion (transform.rotation.x, 220, transform.rotation.z, 500);
		moved = true;
		yield return new WaitForSeconds(1.5f);
		moved = false;
		
		// After the climb the object walks five cubes left, one more than the four right steps it
		// took.
		currentCube = currentCube.GetComponent<nearestCubes>().left;
		transform.rotation = new Quaternion (transform.rotation.x, 220, transform.rotation.z, -550);
		moved = true;
		yield return new WaitForSeconds(1.5f);
		moved = false;

		currentCube = currentCube.GetComponent<nearestCubes>().left;
		transform.rotation = new Quaternion (transform.rotation.x, 220, transform.rotation.z, -550);
		moved = true;
		yield return new WaitForSeconds(1.5f);
		moved = false;
		
		currentCube = currentCube.GetComponent<nearestCubes>().left;
		transform.rotation = new Quaternion (transform.rotation.x, 220, transform.rotation.z, -550);
		moved = true;
		yield return new WaitForSeconds(1.5f);
		moved = false;
		
		currentCube = currentCube.GetComponent<nearestCubes>().left;
		transform.rotation = new Quaternion (transform.rotation.x, 220, transform.rotation.z, -550);
		moved = true;
		yield return new WaitForSeconds(1.5f);
		moved = false;
		
		currentCube = currentCube.GetComponent<nearestCubes>().left;
		transform.rotation = new Quaternion (transform.rotation.x, 220, transform.rotation.z, -550);
		moved = true;
		yield return new WaitForSeconds(1.5f);
		moved = false;

		// The new lap starts from the current cube, not q0, because moveStar reads its first link
		// from currentCube as it stands.
		StartCoroutine(moveStar());
	}
}
