/*
 * Makes this camera smoothly trail whichever object is tagged Player, searching for it again every
 * half second.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

public class cameraMenu : MonoBehaviour
{
    public GameObject player;

    // Use this for initialization
    void Start()
    {
        StartCoroutine(finder());
    }

    IEnumerator finder()
    {
        player = GameObject.FindGameObjectWithTag("Player");
        yield return new WaitForSeconds(0.5f);
        // Starting a new copy of itself keeps the search repeating for the camera's lifetime.
        StartCoroutine(finder());
    }

    // Update is called once per frame
    void Update()
    {
        // The target is 7 units above and 20 behind the player, and each frame closes
        // 3.5×deltaTime of the gap, about 6% at 60 fps.
        transform.position = Vector3.Lerp(transform.position, new Vector3(player.transform.position.x, player.transform.position.y + 7f, player.transform.position.z - 20f), 3.5f * Time.deltaTime);
    }
}
