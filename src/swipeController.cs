/*
 * Turns a single-finger swipe into one of four diagonal moves for the survival player. The start
 * point is stored when the first touch begins. When the touch ends, each axis that moved past its
 * threshold gets a sign, and the pair of signs picks the message sent to the player.
 */
using UnityEngine;

public class swipeController : MonoBehaviour {
	
	public float minSwipeDistY;
	private float swipeValueY;
	public float minSwipeDistX;
	private float swipeValueX;
	private Vector2 startPos;
	GameObject player;
	characterControllerSurvive controller;
	void Start(){
		player = GameObject.Find ("Player(Clone)");
		controller = player.GetComponent<characterControllerSurvive>();
	}

	void Update () {
		// Touches are ignored while the player is not controllable or is mid-move, and that
		// includes the end of a swipe that began earlier.
		if (Input.touchCount > 0 && controller.isControllable && !controller.isMoved) {
			Touch touch = Input.touches [0];
			
			switch (touch.phase) {
			case TouchPhase.Began:
				startPos = touch.position;
				break;
			
			case TouchPhase.Ended:
				// Swipe in Y Axis
				float swipeDistVertical = (new Vector3(0, touch.position.y, 0) - new Vector3(0, startPos.y, 0)).magnitude;
				// Sign is kept only when the distance passes the threshold; otherwise it stays 0
				// from the last swipe's end, and no move is sent.
				if (swipeDistVertical > minSwipeDistY){
					
					// Swipe direction
					swipeValueY = Mathf.Sign(touch.position.y - startPos.y);
					
					if (swipeValueY > 0)
						Debug.Log ("UP!");
					else if (swipeValueY < 0){
					}
						
				}
				
				// Swipe in X Axis
				float swipeDistHorizontal = (new Vector3(touch.position.x, 0, 0) - new Vector3(startPos.x, 0, 0)).magnitude;
				if (swipeDistHorizontal > minSwipeDistX){
					
					// Swipe direction
					swipeValueX = Mathf.Sign(touch.position.x - startPos.x);
					
					if (swipeValueX > 0){
					}
					else if (swipeValueX < 0){
					}
						
				}
				
				// Example with both thresholds at 50: a swipe from (100,100) to (200,40) gives X
				// +1 and Y −1, so inputRight is sent. A swipe that stays under the threshold on
				// either axis sends nothing.
				if (swipeValueX > 0&&swipeValueY > 0){
					player.SendMessage("inputTop");
				}
				if (swipeValueX < 0&&swipeValueY < 0){
					player.SendMessage ("inputBottom");
				}
				if (swipeValueX > 0&&swipeValueY < 0){
					player.SendMessage ("inputRight");
				}
				
				if (swipeValueX < 0&&swipeValueY > 0){
					player.SendMessage ("inputLeft");
				}
				swipeValueX = swipeValueY = 0;
				break;
			}
		}
	}
}
