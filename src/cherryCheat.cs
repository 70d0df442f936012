using UnityEngine;

public class cherryCheat : MonoBehaviour
{
	void Start ()
	{

	}
	
	public void useCherryButton()
	{
		// Sends cherryUse to the first object tagged Player; an error is logged if no component there
		// has that method.
		GameObject.FindGameObjectWithTag("Player").SendMessage("cherryUse");
	}
}
