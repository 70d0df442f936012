/*
 * Applies and toggles the stored sound setting through the persistent Music source's volume, its
 * isSoundOn flag and the Sounds button texture.
 */
using UnityEngine;
using UnityEngine.UI;

public class soundController : MonoBehaviour {
	public Texture snd;
	public Texture noSnd;

	// Use this for initialization
	void Start () {
		// The key holds 0 for on, and GetInt returns 0 when the key is missing, so sound starts on
		// at volume 0.3 until the player turns it off.
		if(PlayerPrefs.GetInt("isSoundsEnabled")==0){
			GameObject.Find("Music").GetComponent<DontDestroy>().isSoundOn = true;
			GameObject.Find("Music").GetComponent<AudioSource>().volume = 0.3f;
			GameObject.Find("Sounds").GetComponent<RawImage>().texture=snd;
		} else {
			GameObject.Find("Music").GetComponent<DontDestroy>().isSoundOn = false;
			GameObject.Find("Music").GetComponent<AudioSource>().volume = 0;
			GameObject.Find("Sounds").GetComponent<RawImage>().texture=noSnd;
		}
	}
	public void soundControllerPlay(){
		if(GameObject.Find("Music").GetComponent<DontDestroy>().isSoundOn){
			GameObject.Find("Music").GetComponent<DontDestroy>().GetComponent<AudioSource>().volume = 0;
			GameObject.Find("Sounds").GetComponent<RawImage>().texture=noSnd;
			GameObject.Find("Music").GetComponent<DontDestroy>().isSoundOn=false;
			// Stores 1 for off, matching the check in Start.
			PlayerPrefs.SetInt("isSoundsEnabled",1);
		} else {
			GameObject.Find("Music").GetComponent<DontDestroy>().GetComponent<AudioSource>().volume = 0.3f;
			GameObject.Find("Sounds").GetComponent<RawImage>().texture=snd;
			GameObject.Find("Music").GetComponent<DontDestroy>().isSoundOn=true;
			PlayerPrefs.SetInt("isSoundsEnabled",0);
		}
	}
	// Update is called once per frame
	void Update () {
	
	}
}
