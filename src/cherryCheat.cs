using UnityEngine;

public class cherryCheat : MonoBehaviour
{
	void Start ()
	{

	}
	
	public void useCherryButton()
	{
		// Sends cherryUse to the first object tagged Player; nothing happens if no component there
		// has that method.
		GameObject.FindGameObjectWithTag("Player").SendMessage("cherryUse");
	}
}
