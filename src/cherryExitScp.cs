/*
 * When go is set at Start, picks "cherryExit1" or "cherryExit2" with equal chance, records it as
 * currentCube, turns, and destroys itself after one second.
 */
using System;
using UnityEngine;
using System.Collections;

public class cherryExitScp : MonoBehaviour
{
	public bool go;
	private GameObject targetCube;
	private bool moved;
	public GameObject currentCube;
	private float speed;
	
	void Start ()
	{
		if (go)
		{
			// The integer Range excludes its upper bound, so the result is 0 or 1.
			int random = UnityEngine.Random.Range (0, 2);
			
			if(random == 0)
			{
				targetCube = GameObject.Find("cherryExit1");
			}
			
			else
			{
				targetCube = GameObject.Find("cherryExit2");
			}
			
			StartCoroutine(moveToExit (targetCube));
		}
	}
	
	void Update ()
	{
	
	}
	
	IEnumerator moveToExit(GameObject target)
	{
		currentCube = target;
		transform.rotation = new Quaternion(transform.rotation.x, 220, transform.rotation.z, -100);
		moved = true;
		yield return new WaitForSeconds(1f);
		moved = false;	
		Destroy (gameObject);
	}
}
