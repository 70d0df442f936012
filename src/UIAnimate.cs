using UnityEngine.UI;
using UnityEngine;

public class UIAnimate : MonoBehaviour {
	public RectTransform coins;
	public float posState;
	// Use this for initialization
	void Start () {
		posState = -50;
	}
	
	// Update is called once per frame
	void Update () {
		// Eases only x toward posState; y keeps its current value.
		coins.position = Vector2.Lerp(coins.position,new Vector2(posState,coins.position.y),Time.deltaTime*2);
	}
}
