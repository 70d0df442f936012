/*
 * Maps UI button codes to move messages on the spawned player. The player object is looked up
 * every half second until it is found.
 */
using UnityEngine;
using System.Collections;

public class uiButtons : MonoBehaviour {
	
	private GameObject player;
	
	void Start () {
		StartCoroutine (starter ());
	}

	IEnumerator starter(){
		while (player == null) {
			player = GameObject.Find("Player(Clone)");
			yield return new WaitForSeconds(0.5f);
		}
	}
	
	void Update () {
		
	}

	public void pushTheButton(int side){
		Debug.Log ("Side " + side);
		// Code 1 sends bottom, 2 top, 3 left and 4 right; any other code is only logged.
		switch (side){
		case 1:
			player.SendMessage ("inputBottom");
			break;
		case 2:
			player.SendMessage ("inputTop");
			break;
		case 3:
			player.SendMessage ("inputLeft");
			break;
		case 4:
			player.SendMessage ("inputRight");
			break;
		}
	}
}
