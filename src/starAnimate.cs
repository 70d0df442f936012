/*
 * Sets the attached Animation to loop and cross-fades into the clip named "Star".
 */
using UnityEngine;

public class starAnimate : MonoBehaviour {
	public AnimationClip Star;
	void Start () {
		GetComponent<Animation>().wrapMode = WrapMode.Loop;
		GetComponent<Animation>().CrossFade("Star");
				
	}
	
	void Update () {
	
	}
}
