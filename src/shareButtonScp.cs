/*
 * Flips the RawImage between texture1 and texture2 every 0.5 s; wait blocks Update until timer
 * clears it, so only one branch runs per swap.
 */
using UnityEngine;
using System.Collections;

public class shareButtonScp : MonoBehaviour {
	public Texture texture1;
	public Texture texture2;
	bool state;
	bool wait;
	IEnumerator timer(){
		yield return new WaitForSeconds(0.5f);
		wait = false;
	}
	void Update(){
		if(!state&&!wait){
			GetComponent<UnityEngine.UI.RawImage>().texture = texture1;
			wait = true;
			state = true;
			StartCoroutine(timer());
		}
		if(state&&!wait){
			GetComponent<UnityEngine.UI.RawImage>().texture = texture2;
			wait = true;
			state = false;
			StartCoroutine(timer());
		}
	}
}
