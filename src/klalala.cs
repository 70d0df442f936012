/*
 * Reloads the Survive scene once Repeat is released while characterControllerSurvive's imDead is
 * true.
 */
using UnityEngine;
using UnityEngine.UI;

public class klalala : MonoBehaviour 
{
	void Start () 
	{
		
	}
	
	void Update ()
    {

        if (Input.GetButtonUp("Repeat") && GetComponent<characterControllerSurvive>().imDead == true)
        {
            Application.LoadLevel("Survive");
        }
	}
}
