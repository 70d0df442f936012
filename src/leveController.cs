/*
 * Spawns the player at the playerHere marker, disables the controller scripts that do not fit the
 * loaded scene, and tints the phone cubes with a random color. threeTwoOneGo polls every 0.08 s
 * until the player's gameStart flag is set. During the first nine loads it sweeps a hint over the
 * cubes while it waits. It then hides the hint objects and shows the pause button. colors() counts
 * cubes painted winColor and, once winCount is reached, advances the multiplier tier: it swaps the
 * win and lose colors shared with the player's controller, repaints every cube, updates the x1
 * label and adds to the player's score.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class leveController : MonoBehaviour
{
    /// <summary>
    /// Counted by colors() and swept by the start hint; the hint indexes 0 through 18, so it needs
    /// at least 19 entries.
    /// </summary>
    public GameObject[] cubes;
    public GameObject[] cubesPhone;
    /// <summary>
    /// A cube counts toward winCount only while its color equals this; Start sets it and each tier
    /// change replaces it.
    /// </summary>
    Color winColor;
    Color loseColor;
    int counter;
    public int winCount;
    /// <summary>
    /// Load count persisted in PlayerPrefs; the start hint runs only while it is below 10.
    /// </summary>
    int arcadeHint;
    /// <summary>
    /// Current tier, advanced by colors() from 0 up to 5; each tier fixes the next colors, label
    /// text and score bonus.
    /// </summary>
    public int multiplier;
    /// <summary>
    /// Next cube index for the start hint, from 0 to 18 before the sweep resets.
    /// </summary>
    int hintCounter;

    public GameObject spikes;
    public GameObject spikesLow;

    public GameObject teleporter;
    public GameObject teleporterLow;
    GameObject pauseButton;
    public GameObject playerPrefab;

    Color phoneColor;
    /// <summary>
    /// Spawned player; controller is taken from it only in the Survive scene and stays null
    /// elsewhere.
    /// </summary>
    GameObject go;
    characterControllerSurvive controller;
	// Use this for initialization
	void Start ()
    {
        // timeScale survives scene loads, and WaitForSeconds uses scaled time, so a leftover 0
        // would stall both coroutines.
        Time.timeScale = 1;

        GameObject spawnPoint = GameObject.Find("playerHere");
        go = Instantiate(playerPrefab, spawnPoint.transform.position, spawnPoint.transform.rotation) as GameObject;

        Debug.Log("Spawned");
        // Only the Survive and Menu-Box1 names disable scripts; any other scene keeps every
        // controller on the spawned player enabled.
        if (Application.loadedLevelName == "Survive")
        {
            Debug.Log("Disabled");
            go.GetComponent<characterControllerLevel>().enabled = false;
            go.GetComponent<levelsCharacterController>().enabled = false;
            controller = go.GetComponent<characterControllerSurvive>();
        }

        if (Application.loadedLevelName == "Menu-Box1")
        {
            Debug.Log("Disabled");
            go.GetComponent<characterControllerLevel>().enabled = false;
            go.GetComponent<characterControllerSurvive>().enabled = false;
        }

       
        // GameObject.Find returns only active objects, so the pause button must be active when
        // Start runs.
        pauseButton = GameObject.Find("pauseButton");
        
          // GetInt yields 0 for a missing key, so the first load stores 1 and hints show for loads
          // 1 to 9.
          arcadeHint = PlayerPrefs.GetInt("arcadeHintCount");
          arcadeHint = arcadeHint + 1;
          PlayerPrefs.SetInt("arcadeHintCount", arcadeHint);
          
          // The integer overload excludes its maximum, so random is 0 to 4 and one of the five
          // branches always sets phoneColor.
          int random = Random.Range(0, 5);
          Debug.Log(random);
          if(random == 0)
              phoneColor = new Color(114f / 255f, 30f / 255f, 180f / 255f);
          if (random == 1)
              phoneColor = new Color(149f / 255f, 82f / 255f, 14f / 255f);
          if (random == 2)
               phoneColor = new Color(7f / 255f, 203f / 255f, 135f / 255f);
          if (random == 3)
              phoneColor = new Color(20f / 255f, 46f / 255f, 135f / 255f);
          if(random == 4)
              phoneColor = new Color(7f / 255f, 203f / 255f, 135f / 255f);
        
          // Reading renderer.material gives each renderer its own material instance, so tinting
          // one cube leaves the shared asset unchanged.
          foreach (GameObject cbsP in cubesPhone)
          {
              cbsP.GetComponent<MeshRenderer>().material.color = phoneColor;
          } 
        
        GameObject.Find("cHint").GetComponent<MeshRenderer>().material.color = phoneColor;

        winColor = new Color(4f / 255f, 124f / 255f, 242f / 255f);
        // Unity compares Colors with a tolerance far below one step of 1/255, so this blue of 243
        // does not equal winColor's 242.
        GameObject.Find("qHint").GetComponent<MeshRenderer>().material.color = new Color(4f / 255f, 124f / 255f, 243f / 255f);

        // colors() never yields before yield break, so it finishes here at once; threeTwoOneGo
        // runs until its first wait.
        StartCoroutine(colors());

        StartCoroutine(threeTwoOneGo());

    
      
	}

    /// <summary>
    /// Polling loop that restarts itself every 0.08 s until the game starts, then performs the
    /// one-time handover to play.
    /// </summary>
    IEnumerator threeTwoOneGo()
    {
        if (GameObject.Find("Player(Clone)").GetComponent<characterControllerSurvive>().gameStart == false)
        {
            yield return new WaitForSeconds(0.08f);

            // From the tenth load on, the loop still polls but paints nothing.
            if (arcadeHint < 10)
            {
                // Trace: ticks paint cubes 0 to 18 one by one; at hintCounter 19 all reset, so one
                // cycle is 20 ticks or 1.6 s.
                if (hintCounter > 18)
                {
                    hintCounter = 0;
                    foreach (GameObject cbs in cubes)
                    {
                        cbs.GetComponent<MeshRenderer>().material.color = new Color((137f / 255f), (217f / 255f), (255f / 255f));
                    }

                }
                else
                {
                    cubes[hintCounter].GetComponent<MeshRenderer>().material.color = winColor;
                    hintCounter++;
                }
            }

            // A fresh coroutine replaces this one, which then ends, so only one poll is alive at a
            // time.
            StartCoroutine(threeTwoOneGo());
           

        }
        else
        {
            // Clearing the hint's winColor cubes keeps them from counting in a later colors()
            // pass.
            foreach (GameObject cbs in cubes)
            {
                cbs.GetComponent<MeshRenderer>().material.color = new Color((137f / 255f), (217f / 255f), (255f / 255f));
            }


            GetComponent<hints>().stop = true;

            // SendMessage calls hintControl on every script attached to the player object.
            GameObject.Find("Player(Clone)").SendMessage("hintControl");

            GetComponent<hints>().finger1.SetActive(false);
            GetComponent<hints>().finger2.SetActive(false);
            GetComponent<hints>().fingerText.SetActive(false);
            pauseButton.SetActive(true);

          
            // Nothing follows this wait, so the coroutine simply ends after it.
            yield return new WaitForSeconds(1f);
        }


        
    }


    /// <summary>
    /// Counts winColor cubes and, at winCount, runs exactly one tier step; score bonuses for tiers
    /// 0 to 4 are 10, 30, 50, 100, 200 with labels 3, 5, 10, 20, 30.
    /// </summary>
    IEnumerator colors()
    {
        // counter is a field, so it must be cleared before each recount.
        counter = 0;


        foreach (GameObject cube in cubes)
        {

            if (cube.GetComponent<MeshRenderer>().material.color == winColor)
            {
                counter = counter + 1;
            }
        }

        if (counter >= winCount) 
                    
            {
                Debug.Log(counter);

                

                // once starts false on every call; without it, tier 0 setting multiplier to 1
                // would let the tier 1 block run in the same pass.
                bool once = false;
		
                if (multiplier == 0 && !once)
                {

                    // The player's controller receives the same lose and win pair, so both scripts
                    // use this tier's colors.
                    GameObject.Find("Player(Clone)").GetComponent<characterControllerSurvive>().loseColor = new Color((233f / 255f), (197f / 255f), (120f / 255f));
                    winColor = new Color((255f / 255f), (184f / 255f), (31f / 255f));
                    GameObject.Find("Player(Clone)").GetComponent<characterControllerSurvive>().winColor = new Color((255f / 255f), (184f / 255f), (31f / 255f));


                    // Repainting every cube with loseColor drops the winColor count back to zero.
                    foreach (GameObject cube in cubes)
                    {


                        cube.GetComponent<MeshRenderer>().material.color = GameObject.Find("Player(Clone)").GetComponent<characterControllerSurvive>().loseColor;
                    }

                    GameObject.Find("qHint").GetComponent<MeshRenderer>().material.color = new Color((255f / 255f), (184f / 255f), (32f / 255f));
                    GameObject.Find("x1").GetComponent<Text>().text = "3";
                    GameObject.Find("Player(Clone)").GetComponent<characterControllerSurvive>().score = GameObject.Find("Player(Clone)").GetComponent<characterControllerSurvive>().score + 10;

                    Debug.Log("0 " + multiplier);


                    multiplier = 1;
                    once = true;
                    // The nested call recounts after the repaint and finds no winColor cube, so
                    // with a positive winCount it returns at once.
                    StartCoroutine(colors());
                }

                if (multiplier == 1 && !once)                    
                {
                   

                    GameObject.Find("Player(Clone)").GetComponent<characterControllerSurvive>().loseColor = new Color((187f / 255f), (249f / 255f), (119f / 255f));
                    winColor = new Color((27f / 255f), (196f / 255f), (3f / 255f));
                    GameObject.Find("Player(Clone)").GetComponent<characterControllerSurvive>().winColor = new Color((27f / 255f), (196f / 255f), (3f / 255f));

                    foreach (GameObject cube in cubes)
                    {
                        cube.GetComponent<MeshRenderer>().material.color = GameObject.Find("Player(Clone)").GetComponent<characterControllerSurvive>().loseColor;
                    }

                    GameObject.Find("qHint").GetComponent<MeshRenderer>().material.color = new Color((27f / 255f), (196f / 255f), (4f / 255f));
                    GameObject.Find("x1").GetComponent<Text>().text = "5";
                    GameObject.Find("Player(Clone)").GetComponent<characterControllerSurvive>().score = GameObject.Find("Player(Clone)").GetComponent<characterControllerSurvive>().score + 30;

                    Debug.Log("1 " + multiplier);


                    multiplier = 2;
                    once = true;
                    StartCoroutine(colors());
                }

                if (multiplier == 2 && !once)
                {
                       GameObject.Find("Player(Clone)").GetComponent<characterControllerSurvive>().loseColor = new Color((210f / 255f), (159f / 255f), (159f / 255f));
                     winColor = new Color((179f / 255f), (0f / 255f), (0f / 255f));
                      GameObject.Find("Player(Clone)").GetComponent<characterControllerSurvive>().winColor = new Color((179f / 255f), (0f / 255f), (0f / 255f));

                    foreach (GameObject cube in cubes)
                    {
                        cube.GetComponent<MeshRenderer>().material.color = GameObject.Find("Player(Clone)").GetComponent<characterControllerSurvive>().loseColor;
                    }


                    GameObject.Find("x1").GetComponent<Text>().text = "10";
                    GameObject.Find("qHint").GetComponent<MeshRenderer>().material.color = new Color((179f / 255f), (0f / 255f), (1f / 255f));
                    GameObject.Find("Player(Clone)").GetComponent<characterControllerSurvive>().score = GameObject.Find("Player(Clone)").GetComponent<characterControllerSurvive>().score + 50;

                    Debug.Log("2 " + multiplier);


                    multiplier = 3;
                    once = true;
                    StartCoroutine(colors());
                }


                if (multiplier == 3 && !once)
                {

                    GameObject.Find("Player(Clone)").GetComponent<characterControllerSurvive>().loseColor = new Color(0.706f, 0.376f, 0.824f);
                     winColor = new Color(0.486f, 0.004f, 0.663f);
                     GameObject.Find("Player(Clone)").GetComponent<characterControllerSurvive>().winColor = new Color(0.486f, 0.004f, 0.663f);

                    foreach (GameObject cube in cubes)
                    {

                        cube.GetComponent<MeshRenderer>().material.color = GameObject.Find("Player(Clone)").GetComponent<characterControllerSurvive>().loseColor;
                    }

                    GameObject.Find("x1").GetComponent<Text>().text = "20";
                   GameObject.Find("qHint").GetComponent<MeshRenderer>().material.color = new Color(0.486f, 0.004f, 0.66f);
                    GameObject.Find("Player(Clone)").GetComponent<characterControllerSurvive>().score = GameObject.Find("Player(Clone)").GetComponent<characterControllerSurvive>().score + 100;

                    Debug.Log("3 " + multiplier);


                    multiplier = 4;
                    once = true;
                    StartCoroutine(colors());
                }


                if (multiplier == 4 && !once)
                {

                     GameObject.Find("Player(Clone)").GetComponent<characterControllerSurvive>().loseColor = new Color((241f / 255f), (242f / 255f), (204f / 255f));
                     winColor = new Color((255f / 255f), (255f / 255f), (0f / 255f));
                     GameObject.Find("Player(Clone)").GetComponent<characterControllerSurvive>().winColor = new Color((255f / 255f), (255f / 255f), (0f / 255f));

                    foreach (GameObject cube in cubes)
                    {
                        cube.GetComponent<MeshRenderer>().material.color = GameObject.Find("Player(Clone)").GetComponent<characterControllerSurvive>().loseColor;
                    }

                    GameObject.Find("x1").GetComponent<Text>().text = "30";
                   GameObject.Find("qHint").GetComponent<MeshRenderer>().material.color = new Color((255f / 255f), (255f / 255f), (0f / 255f));
                    GameObject.Find("Player(Clone)").GetComponent<characterControllerSurvive>().score = GameObject.Find("Player(Clone)").GetComponent<characterControllerSurvive>().score + 200;
 
                    Debug.Log("4 " + multiplier);


                    multiplier = 5;
                    once = true;
                    StartCoroutine(colors());
                }


                // Tier 5 keeps its colors and multiplier, so each later completion adds another
                // 200.
                if (multiplier == 5 && !once)
                {
                    foreach (GameObject cube in cubes)
                    {
                       cube.GetComponent<MeshRenderer>().material.color = GameObject.Find("Player(Clone)").GetComponent<characterControllerSurvive>().loseColor;
                    }
                    
                    GameObject.Find("Player(Clone)").GetComponent<characterControllerSurvive>().score = GameObject.Find("Player(Clone)").GetComponent<characterControllerSurvive>().score + 200;

                    Debug.Log("5 " + multiplier);


                    once = true;
                    StartCoroutine(colors());
                }

                // This class never assigns 6, so this block runs only when multiplier is set to 6
                // from outside.
                if (multiplier == 6 && !once)
                {

                    GameObject.Find("Player(Clone)").GetComponent<characterControllerSurvive>().loseColor = new Color(0.431f, 1f, 0.467f);
                     winColor = new Color(0f, 1f, 0.133f);
                     GameObject.Find("Player(Clone)").GetComponent<characterControllerSurvive>().winColor = new Color(0f, 1f, 0.133f);

                    foreach (GameObject cube in cubes)
                    {
                        cube.GetComponent<MeshRenderer>().material.color = GameObject.Find("Player(Clone)").GetComponent<characterControllerSurvive>().loseColor;
                    }
                    
                    GameObject.Find("Player(Clone)").GetComponent<characterControllerSurvive>().score = GameObject.Find("Player(Clone)").GetComponent<characterControllerSurvive>().score + 200;

                    Debug.Log("6 " + multiplier);


                    once = true;
                    StartCoroutine(colors());
                }

                Debug.Log(winColor);
            }

        yield break;
        }

    /// <summary>
    /// Public entry for other scripts to request a recount; this class starts colors() only here,
    /// in Start and from itself.
    /// </summary>
    public void colorsStarter()
    {
        StartCoroutine(colors());
    }
}
