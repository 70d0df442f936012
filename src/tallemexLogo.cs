using UnityEngine;
using System.Collections;

public class tallemexLogo : MonoBehaviour {
	public GameObject logotype;

	// Use this for initialization
	void Start () {	
		StartCoroutine(logo());
	}
	/// <summary>
	/// Holds the logo for 0.2 s, then loads the "qby" scene asynchronously.
	/// </summary>
	IEnumerator logo(){
		yield return new WaitForSeconds(0.2f);
		loadLevel();
	}
	void loadLevel(){
		Application.LoadLevelAsync("qby");
	}
	// Update is called once per frame
	void Update () {
	
	}
}
