/*
 * Blinks the RawImage on a 1 s cycle, hidden for 0.5 s then shown for 0.5 s, restarting the
 * coroutine each time.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class zuperAnimaciya : MonoBehaviour {
	// Use this for initialization
	void Start () {
		StartCoroutine(blink());
	}
	IEnumerator blink(){
		GetComponent<RawImage>().enabled = false;
		yield return new WaitForSeconds(0.5f);
		GetComponent<RawImage>().enabled = true;
		yield return new WaitForSeconds(0.5f);
		StartCoroutine(blink());
	}
}
