/*
 * Destroys the object it sits on seven seconds after it starts, using a timed coroutine.
 */
using UnityEngine;
using System.Collections;

public class powersRemover : MonoBehaviour {



	void Start () {
		StartCoroutine(remover());
	}

	void Update () {
	
	}

	IEnumerator remover(){
		yield return new WaitForSeconds (7f);
		Destroy (gameObject);
	}

}
