/*
 * Applies the stored head, face and body choices to a character. Heads and faces whose names
 * differ from the PlayerPrefs entries are switched off, and the MicroMale child's material is set
 * from the body name. Start only hides items, while headMethod and faceMethod also switch the
 * matching item on.
 */
using UnityEngine;

public class wearControllerMenu : MonoBehaviour {
	
	public GameObject[] heads;
	public GameObject[] faces;
	public Texture[] torsos;
	public Texture[] legs;
	public Material noneBody,fall,rambo;
	public string tempHead,tempFace,tempBody;
	void Start () {
		foreach (GameObject go in heads) {
			if(go.name != PlayerPrefs.GetString("headsPref")){
				go.SetActive(false);
			}
		}
		foreach (GameObject go in faces) {
			if(go.name != PlayerPrefs.GetString("facePref")){
				go.SetActive(false);
			}
		}
		bodyMethod ();
	}
	public void headMethod () {
		foreach (GameObject go in heads) {
			if(go.name != PlayerPrefs.GetString("headsPref")){
				go.SetActive(false);
			}else{
				go.SetActive(true);
			}
		}
	}
	public void faceMethod () {
		foreach (GameObject go in faces) {
			if(go.name != PlayerPrefs.GetString("facePref")){
				go.SetActive(false);
			}else{
				go.SetActive(true);
			}
		}
	}
	public void bodyMethod () {
		// Only none, Fall and Rambo are handled here; any other stored body name leaves the
		// current material in place.
		if(PlayerPrefs.GetString("bodyPref") == "none"){
			gameObject.transform.FindChild("MicroMale").GetComponent<SkinnedMeshRenderer>().material = noneBody;
		}
		if(PlayerPrefs.GetString("bodyPref") == "Fall"){
			gameObject.transform.FindChild("MicroMale").GetComponent<SkinnedMeshRenderer>().material = fall;
		}
		if(PlayerPrefs.GetString("bodyPref") == "Rambo"){
			gameObject.transform.FindChild("MicroMale").GetComponent<SkinnedMeshRenderer>().material = rambo;
		}
	}
	void Update () {
		
	}
}
