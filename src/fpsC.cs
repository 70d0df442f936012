/*
 * Labels FPS as the inverse of the last frame's duration.
 */
using UnityEngine;

public class fpsC : MonoBehaviour
{
    void Start () 
	{
		
	}
	
	void Update () 
	{
		
	}
   
    void OnGUI()
    {
        float fps = 1.0f / Time.deltaTime;
        GUILayout.Label("FPS = " + fps);

    }
}
