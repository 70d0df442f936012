/*
 * Loops a hint animation until stop is set: finger2 shows for 1 s, then finger1 for 0.9 s, and the
 * coroutine then starts a fresh copy of itself to repeat.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class hints : MonoBehaviour {
	public GameObject finger1;
	public GameObject finger2;
	public GameObject fingerText;
	GameObject player;
	public bool stop;
	// Use this for initialization
	void Start () {
		StartCoroutine(wait());
	}
	IEnumerator wait(){
		
		finger2.SetActive(true);
		finger1.SetActive(false);
		// stop is checked after every change and every wait, so setting it hides both fingers and
		// the text at the next step and ends the loop.
		if(stop){
			finger2.SetActive(false);
			finger1.SetActive(false);
			fingerText.SetActive(false);
			yield break ;
		}
		yield return new WaitForSeconds(1f);
		if(stop){
			finger2.SetActive(false);
			finger1.SetActive(false);
			fingerText.SetActive(false);
			yield break ;
		}
		finger2.SetActive(false);
		finger1.SetActive(true);
		if(stop){
			finger2.SetActive(false);
			finger1.SetActive(false);
			fingerText.SetActive(false);
			yield break ;
		}
		yield return new WaitForSeconds(0.9f);
		if(stop){
			finger2.SetActive(false);
			finger1.SetActive(false);
			fingerText.SetActive(false);
			yield break ;
		}
		StartCoroutine(wait());
	}
	// Update is called once per frame
	void Update () {
	
	}
}
