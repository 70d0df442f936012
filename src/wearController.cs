/*
 * Shows the player's stored cosmetic choices: a head, a face and a body item named in PlayerPrefs,
 * plus a material on the MicroMale child chosen by the body name. Start only hides the heads and
 * faces that don't match, leaving the matching ones as the scene set them. headMethod and
 * faceMethod also switch the match on, so calling them after a stored name changes shows the new
 * item.
 */
using UnityEngine;

public class wearController : MonoBehaviour {

	public GameObject[] heads;
	public GameObject[] faces;
	public GameObject[] bodys;
	public Texture[] torsos;
	public Texture[] legs;
	public Material noneBody,fall,rambo,black,blue;

	public string tempHead,tempFace,tempBody;
	void Start () {
		foreach (GameObject go in heads) {
			// If no item's name equals the stored string, every head is hidden.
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
		foreach (GameObject go in bodys) {
			if(go.name != PlayerPrefs.GetString("bodyPref")){
				// Both branches reset the material to noneBody. The checks below then replace it
				// for the five known body names, so any other name leaves noneBody whenever bodys
				// has at least one entry.
				gameObject.transform.FindChild("MicroMale").GetComponent<SkinnedMeshRenderer>().material = noneBody;
				go.SetActive(false);
			}else{
				gameObject.transform.FindChild("MicroMale").GetComponent<SkinnedMeshRenderer>().material = noneBody;
				go.SetActive(true);
			}
		}
		if(PlayerPrefs.GetString("bodyPref") == "none"){
			gameObject.transform.FindChild("MicroMale").GetComponent<SkinnedMeshRenderer>().material = noneBody;
		}
		if(PlayerPrefs.GetString("bodyPref") == "Fall"){
			gameObject.transform.FindChild("MicroMale").GetComponent<SkinnedMeshRenderer>().material = fall;
		}
		if(PlayerPrefs.GetString("bodyPref") == "Rambo"){
			gameObject.transform.FindChild("MicroMale").GetComponent<SkinnedMeshRenderer>().material = rambo;
		}
		if(PlayerPrefs.GetString("bodyPref") == "Black"){
			gameObject.transform.FindChild("MicroMale").GetComponent<SkinnedMeshRenderer>().material = black;
		}
		if(PlayerPrefs.GetString("bodyPref") == "Blue"){
			gameObject.transform.FindChild("MicroMale").GetComponent<SkinnedMeshRenderer>().material = blue;
		}
	}
	void Update () {
	
	}
}
