using UnityEngine;

public class levelsController : MonoBehaviour {
	// Each box object holds that box's level buttons as children.
	public GameObject[] boxes;
	public bool boxState;
	// 999: no box is open.
	public int currentBox = 999;

	void Start () {
		currentBoxer ();
	}

	public void openLevels(int box){
		boxState = true;
		currentBox = box;
		currentBoxer ();
	}

	/// <summary>
	/// Shows the open box's level buttons and hides the other boxes; 999 hides them all.
	/// </summary>
	public void currentBoxer(){
		for (int i = 0; i < boxes.Length; i++) {
			boxes[i].SetActive (i == currentBox);
		}
	}

	/// <summary>
	/// Starts a level the way levelManager.loadLevel starts the next one.
	/// </summary>
	public void startLevel(int level){
		PlayerPrefs.SetInt ("levelToLoad", level);
		Application.LoadLevel ("NewLevelTemplate");
	}
}
