/*
 * Moves a menu character between cubes linked by nearestCubes, starting at the object named "q1".
 * Right and Left button releases in Update, or direct calls to inputRight and inputLeft, set a
 * facing rotation and start moveCharacter. moveCharacter points currentCube at the neighbour at
 * once and holds the Jump state for 0.2 s. While the state is Jump, Update sets the animator's
 * State integer to 1 and slerps the position toward a point 2 units above currentCube; in Idle it
 * sets State to 0.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class characterMenuController : MonoBehaviour
{
	public GameObject currentCube;
	private Animator anim;
	public bool isControllable;
	public GameObject uiLose;
	public GameObject uiWin;
	public GameObject canvasPrefab;
	public GameObject smokeFx;
	public GameObject starFx;
	public Color winColor;

	private State statement;
	public int thisLevel;

	enum State
	{
		Idle,
		Jump
	};

	void Start ()
	{
		winColor = new Color (0, 255, 2, 255);
		anim = GetComponent<Animator>();
		transform.rotation = new Quaternion(transform.rotation.x, 220, transform.rotation.z, 115);

		currentCube = GameObject.Find("q1");
	}

	void Update ()
	{
		// isControllable gates only the keyboard here; the public input methods do not check it.
		if(isControllable == true)
		{
			if (Input.GetButtonUp("Right"))
			{
				if(currentCube.GetComponent<nearestCubes>().right != null)
				{
					inputRight();
				}
			}
			
			if (Input.GetButtonUp("Left"))
			{
				if(currentCube.GetComponent<nearestCubes>().left != null)
				{
					inputLeft();
				}
			}
			
			if (Input.GetButtonUp("Top"))
			{
				if(currentCube.GetComponent<nearestCubes>().top != null)
				{

				}
			}
			
			if (Input.GetButtonUp("Bottom"))
			{
				if(currentCube.GetComponent<nearestCubes>().bottom != null)
				{
				}
			}
		}
		
		if(statement == State.Jump)
		{
			anim.SetInteger ("State", 1);
			// The interpolation factor scales with frame time, about 0.33 at 60 fps, so the
			// character settles over the few frames of the jump.
			transform.position = Vector3.Slerp(transform.position, new Vector3(currentCube.transform.position.x, currentCube.transform.position.y+2, currentCube.transform.position.z), Time.deltaTime * 20);
		}
		if(statement == State.Idle)
		{
			anim.SetInteger ("State", 0);
		}
		
		
	}
	
	public void inputRight()
	{
		if(currentCube.GetComponent<nearestCubes>().right == null)
		{
			return;
		}
		Debug.Log("RIGHTED");
		transform.rotation = new Quaternion(transform.rotation.x, 220, transform.rotation.z, 115);
		StartCoroutine(moveCharacter (currentCube.GetComponent<nearestCubes>().right));
	}
	
	public void inputLeft()
	{
		if(currentCube.GetComponent<nearestCubes>().left == null)
		{
			return;
		}
		Debug.Log("LEFTED");
		transform.rotation = new Quaternion(transform.rotation.x, 220, transform.rotation.z, -100);
		StartCoroutine(moveCharacter (currentCube.GetComponent<nearestCubes>().left));
	}		
	
	IEnumerator moveCharacter(GameObject target)
	{
		currentCube = target;
		
		statement = State.Jump;
		yield return new WaitForSeconds(0.2f);
		statement = State.Idle;
	}
}
