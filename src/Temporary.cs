using UnityEngine;

/// <summary>
/// Holds a single text object assigned in the Inspector; no behaviour yet.
/// </summary>
public class Temporary : MonoBehaviour
{
    public GameObject text;
    // Use this for initialization
    void Start()
    {
     }

    // Update is called once per frame
    void Update()
    {
        
    }
}
