using UnityEngine;
using UnityEngine.SceneManagement;

public class canvasController : MonoBehaviour
{
    /// <summary>
    /// Result panels and four direction buttons, assigned in the Inspector; nothing here shows or
    /// hides them.
    /// </summary>
    public GameObject resultWin;
    public GameObject resultLose;
    public GameObject buttonBottom;
    public GameObject buuttonTop;
    public GameObject buttonRight;
    public GameObject buttonLeft;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
