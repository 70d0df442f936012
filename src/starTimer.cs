/*
 * Counts down on a cube's text label once the level controller reports that the game has started,
 * then clears the label and destroys itself.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class starTimer : MonoBehaviour {

	public GameObject parentCube;
	public string me = "assa";
	void Start () {
	
	}

	public void starter(int i){
		StartCoroutine (timer (i));
	}

	public IEnumerator timer(int time){
		yield return new WaitForSeconds (0.5f);
		if (!GameObject.FindGameObjectWithTag ("Player").GetComponent<characterControllerLevel> ().gameStart) {
			StartCoroutine(timer(time));
			yield break;
		}
		// starter(3) shows "2", then a second later "1", then clears the label. Each tick is two
		// half-second waits, and the count starts one below the given value.
		if (time > 1) {
			time--;
			parentCube.GetComponent<nearestCubes>().textObject.GetComponent<Text>().text = time.ToString();
			yield return new WaitForSeconds(0.5f);
			StartCoroutine (timer (time));
		} else {
			parentCube.GetComponent<nearestCubes>().textObject.GetComponent<Text>().text = string.Empty;
			Destroy(gameObject);
		}
	}
}
