/*
 * Scene-switching handlers: loadLevel reads the current level number from the enemyController
 * object, saves it plus one in PlayerPrefs under "levelToLoad", then opens NewLevelTemplate.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Analytics;

public class levelManager : MonoBehaviour {

	private int thisLevel;

	public int Level ;

	void Start () {
		
		thisLevel = 99;
	}
	
	// Update is called once per frame
	void Update () {

	}

	public void repeatLevel(){
		Application.LoadLevel(Application.loadedLevelName);
		// thisLevel is always 99 once Start has run, so a Level of 0 alone sends the reload on to
		// Survive.
		if (thisLevel == 99 && Level == 0) {
			Debug.Log ("99");
			Application.LoadLevel ("Survive");
		}
	}

	public void loadLevel(){

		int newLevel = GameObject.Find ("enemyController").GetComponent<leveControllerLevels> ().thisLevel;
		newLevel++;
		PlayerPrefs.SetInt ("levelToLoad", newLevel);
		Application.LoadLevel ("NewLevelTemplate");

	}

	public void survive(){
	
		Application.LoadLevel ("Survive");

	}

	public void qby(){
		Application.LoadLevel ("qby");
	}

	public void rateMe(){
		string url = "market://details?id=APP_ID_PLACEHOLDER";
		Application.OpenURL (url);

	}
}
