using UnityEngine;

public class DontDestroy : MonoBehaviour {
	public bool isSoundOn;
	static DontDestroy instance;

	void Awake () {
		// The first "Music" is kept across scene loads, with its sound setting and volume. A
		// second one that arrives with a later scene goes. It is deactivated first because Destroy
		// waits for the end of the frame, and GameObject.Find("Music") in other Starts must not
		// return it meanwhile.
		if (instance != null && instance != this) {
			gameObject.SetActive (false);
			Destroy (gameObject);
			return;
		}
		instance = this;
		DontDestroyOnLoad (gameObject);
	}
}
