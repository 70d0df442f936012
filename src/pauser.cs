/*
 * Routes pause and unpause requests to the controller on the player-tagged object. It picks the
 * survival controller when the loaded scene is named "Survive", and the level controller in any
 * other scene.
 */
using UnityEngine;

public class pauser : MonoBehaviour {

	public void pauseGame(){
		if (Application.loadedLevelName == "Survive") {
			GameObject.FindGameObjectWithTag ("Player").GetComponent<characterControllerSurvive> ().pauseStarter ();
		} else {
			GameObject.FindGameObjectWithTag ("Player").GetComponent<characterControllerLevel> ().pauseStarter ();		
		}
	}
	public void unPauseGame(){
		if (Application.loadedLevelName == "Survive") {
			GameObject.FindGameObjectWithTag ("Player").GetComponent<characterControllerSurvive> ().pauseStopper ();
		} else {
			GameObject.FindGameObjectWithTag ("Player").GetComponent<characterControllerLevel> ().pauseStopper ();		
		}

	}
} 
