using UnityEngine;

/// <summary>
/// Placeholder behaviour with no logic of its own.
/// </summary>
public class monstersController : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
