/*
 * Spawns enemies and pickups on timed schedules for one scene, and Start picks the schedule from
 * the inspector value level. Levels 11 to 14 each run a fixed spawn pattern as a coroutine that
 * starts a fresh copy of itself at its end, so the pattern keeps repeating. Level 99 polls the
 * player's survive controller until its game has started. It then runs a wave loop whose enemy mix
 * and pace follow the multiplier field of a leveController, alongside pickup spawners and timed
 * tile effects. Enemies appear at the position of the scene object named q0. Pickups and tile
 * effects find their scene objects by names built from random numbers, and the tile effects record
 * the chosen tile number in gameManager.Inst.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;
using System;
using UnityEngine.UI;


public class enemyController : MonoBehaviour
{

    /// <summary>
    /// Enemy prefabs used by the spawn coroutines; most patterns choose between a Bottom and a
    /// Right variant with a coin flip.
    /// </summary>
    public GameObject SlimeBottom;
    public GameObject SlimeRight;
    public GameObject RedSlimeBottom;
    public GameObject RedSlimeRight;
    public GameObject PurpleSlimeRandom;
    public GameObject Monimop;
    public GameObject colorerSlime;
    /// <summary>
    /// Pickup prefabs placed by levelSurvivePowerUp and levelSurvivePowerUp2 above randomly chosen
    /// q tiles.
    /// </summary>
    public GameObject cherry;
    public GameObject coin;
    public GameObject clock;
    public GameObject StarGo;
 
    public GameObject player;

    /// <summary>
    /// Read at the start of each survival wave by levelSurvive. Start replaces any inspector value
    /// with the leveController on the scene object named enemyController, so Start throws if no
    /// such object or component exists.
    /// </summary>
    public leveController multiplier;

    /// <summary>
    /// Set on the first levelSurvive pass; both branches wait the same 5 s, so the first wave is
    /// timed like every later one.
    /// </summary>
    private bool firstPass;
    /// <summary>
    /// Makes survive start the survival loops once, even though more than one polling instance of
    /// survive can see gameStart become true.
    /// </summary>
    private bool firstPassSurvive;
    /// <summary>
    /// Latches so that levelSurvivePowerUp4 is launched only by the first wave run at multiplier 4,
    /// and levelSurvivePowerUp5 only by the first wave at multiplier 5.
    /// </summary>
    private bool multiFour;
    private bool multiFive;
    /// <summary>
    /// Lets level15 spawn its Monimop only in its first cycle.
    /// </summary>
    private bool starOne;

    /// <summary>
    /// Chooses the schedule in Start: 11 to 14 for the looped patterns, 99 for survival; any other
    /// value starts nothing.
    /// </summary>
    public int level;
    public string nextLevel;

    /// <summary>
    /// The ifs are independent, but level holds a single value, so at most one schedule starts.
    /// </summary>
    private void Start()
    {
        multiplier =  GameObject.Find("enemyController").GetComponent<leveController>();

        if (level == 11)
        {

            StartCoroutine(level11());

        }

        if (level == 12)
        {

            StartCoroutine(level12());

        }

        if (level == 13)
        {

            StartCoroutine(level13());
        }

        if (level == 14)
        {

            StartCoroutine(level14());

        }

      

        if (level == 99)
        {

            Debug.Log("First?");
            StartCoroutine(surviveWait());

        }
    }

    private void Update()
    {
     

    }

    /// <summary>
    /// Delays the first poll by half a second, so the first lookup of Player(Clone) happens after
    /// that delay and not during Start.
    /// </summary>
    IEnumerator surviveWait()
    {

        yield return new WaitForSeconds(.5f);
        StartCoroutine(survive());
    }

    /// <summary>
    /// Finds Player(Clone) by name on every check, so this throws if that object or its
    /// characterControllerSurvive is absent.
    /// </summary>
    IEnumerator survive()
    {
        Debug.Log("Survive!");

        // If the game has not started, wait 0.2 s and start a new poll. This instance does not
        // return here; once its wait ends it falls through to the check below.
        if (!GameObject.Find("Player(Clone)").GetComponent<characterControllerSurvive>().gameStart)
        {

            Debug.Log("AgainCheck");
            yield return new WaitForSeconds(.2f);
            StartCoroutine(survive());
        }

        // This instance and the poll it has just started can both find gameStart true, so
        // firstPassSurvive decides which one starts the loops; the other one ends without effect.
        if (GameObject.Find("Player(Clone)").GetComponent<characterControllerSurvive>().gameStart && !firstPassSurvive)
        {

            firstPassSurvive = true;
            Debug.Log("LetsGo!");

            // Three independent loops begin together: a mixed pickup every 10 s, a coin every 15
            // s, and the enemy waves.
            StartCoroutine(levelSurvivePowerUp());
            StartCoroutine(levelSurvivePowerUp2());
            StartCoroutine(levelSurvive());

            // The tile-marking loop starts 17.2 s after the others; after that it runs on its own
            // 25 s cycle.
            yield return new WaitForSeconds(17.2f);
            StartCoroutine(levelSurvivePowerUp3());

        }
    }

    /// <summary>
    /// Level 11 waits 5 s, then spawns five plain slimes 3 s apart. Each one is a 50/50 pick
    /// between SlimeBottom and SlimeRight, because the int overload Random.Range(0, 2) returns only
    /// 0 or 1. One cycle lasts 5 + 4 × 3 = 17 s.
    /// </summary>
    IEnumerator level11()
    {
        yield return new WaitForSeconds(5);

        if (UnityEngine.Random.Range(0,2) > 0)
        {
            // Each spawn looks up q0 by name again and uses this spawner's rotation.
            Transform enemy1 = Instantiate(SlimeBottom, GameObject.Find("q0").transform.position, transform.rotation) as Transform;
        }
        else
        {
            Transform enemy1 = Instantiate(SlimeRight, GameObject.Find("q0").transform.position, transform.rotation) as Transform;

        }

        yield return new WaitForSeconds(3);

        if (UnityEngine.Random.Range(0, 2) > 0)
        {
            Transform enemy2 = Instantiate(SlimeBottom, GameObject.Find("q0").transform.position, transform.rotation) as Transform;

        }
        else
        {
            Transform enemy2 = Instantiate(SlimeRight, GameObject.Find("q0").transform.position, transform.rotation) as Transform;

        }

        yield return new WaitForSeconds(3);

        if (UnityEngine.Random.Range(0, 2) > 0)
        {
            Transform enemy2 = Instantiate(SlimeBottom, GameObject.Find("q0").transform.position, transform.rotation) as Transform;

        }
        else
        {
            Transform enemy2 = Instantiate(SlimeRight, GameObject.Find("q0").transform.position, transform.rotation) as Transform;

        }

        yield return new WaitForSeconds(3);

        if (UnityEngine.Random.Range(0, 2) > 0)
        {
            Transform enemy2 = Instantiate(SlimeBottom, GameObject.Find("q0").transform.position, transform.rotation) as Transform;

        }
        else
        {
            Transform enemy2 = Instantiate(SlimeRight, GameObject.Find("q0").transform.position, transform.rotation) as Transform;

        }

        yield return new WaitForSeconds(3);
        if (UnityEngine.Random.Range(0, 2) > 0)
        {
            Transform enemy2 = Instantiate(SlimeBottom, GameObject.Find("q0").transform.position, transform.rotation) as Transform;

        }
        else
        {
            Transform enemy2 = Instantiate(SlimeRight, GameObject.Find("q0").transform.position, transform.rotation) as Transform;

        }



        // Starting a new instance here and letting this one end keeps only one chain running. The
        // chain stops only when coroutines on this object stop, for example when it is deactivated
        // or destroyed.
        StartCoroutine(level11());
    }

    /// <summary>
    /// Level 12 alternates plain and red slimes. After 4 s a plain one appears, then red, plain and
    /// red follow at gaps of 2, 3 and 2 s, giving four enemies per 11 s cycle.
    /// </summary>
    IEnumerator level12()
    {
        yield return new WaitForSeconds(4);

        if (UnityEngine.Random.Range(0, 2) > 0)
        {
            Transform enemy1 = Instantiate(SlimeBottom, GameObject.Find("q0").transform.position, transform.rotation) as Transform;
        }
        else
        {
            Transform enemy1 = Instantiate(SlimeRight, GameObject.Find("q0").transform.position, transform.rotation) as Transform;

        }

        yield return new WaitForSeconds(2);

        if (UnityEngine.Random.Range(0, 2) > 0)
        {
            Transform enemy2 = Instantiate(RedSlimeRight, GameObject.Find("q0").transform.position, transform.rotation) as Transform;

        }
        else
        {
            Transform enemy2 = Instantiate(RedSlimeBottom, GameObject.Find("q0").transform.position, transform.rotation) as Transform;

        }

        yield return new WaitForSeconds(3);

        if (UnityEngine.Random.Range(0, 2) > 0)
        {
            Transform enemy2 = Instantiate(SlimeBottom, GameObject.Find("q0").transform.position, transform.rotation) as Transform;

        }
        else
        {
            Transform enemy2 = Instantiate(SlimeRight, GameObject.Find("q0").transform.position, transform.rotation) as Transform;

        }

        yield return new WaitForSeconds(2);
        if (UnityEngine.Random.Range(0, 2) > 0)
        {
            Transform enemy2 = Instantiate(RedSlimeRight, GameObject.Find("q0").transform.position, transform.rotation) as Transform;

        }
        else
        {
            Transform enemy2 = Instantiate(RedSlimeBottom, GameObject.Find("q0").transform.position, transform.rotation) as Transform;

        }



        StartCoroutine(level12());
    }

    /// <summary>
    /// Level 13 waits 5 s and spawns both plain variants together. A PurpleSlimeRandom follows 1.5
    /// s later, then a random red slime after 3 s and a random plain slime after 3 s more: five
    /// enemies per 12.5 s cycle.
    /// </summary>
    IEnumerator level13()
    {

        yield return new WaitForSeconds(5);
        Transform enemy4 = Instantiate(SlimeBottom, GameObject.Find("q0").transform.position, transform.rotation) as Transform;
        Transform enemy5 = Instantiate(SlimeRight, GameObject.Find("q0").transform.position, transform.rotation) as Transform;
        yield return new WaitForSeconds(1.5f);
        Transform enemy1 = Instantiate(PurpleSlimeRandom, GameObject.Find("q0").transform.position, transform.rotation) as Transform;

        yield return new WaitForSeconds(3);

        if (UnityEngine.Random.Range(0, 2) > 0)
        {
            Transform enemy2 = Instantiate(RedSlimeRight, GameObject.Find("q0").transform.position, transform.rotation) as Transform;

        }
        else
        {
            Transform enemy2 = Instantiate(RedSlimeBottom, GameObject.Find("q0").transform.position, transform.rotation) as Transform;

        }

        yield return new WaitForSeconds(3);

        if (UnityEngine.Random.Range(0, 2) > 0)
        {
            Transform enemy2 = Instantiate(SlimeBottom, GameObject.Find("q0").transform.position, transform.rotation) as Transform;

        }
        else
        {
            Transform enemy2 = Instantiate(SlimeRight, GameObject.Find("q0").transform.position, transform.rotation) as Transform;

        }

        StartCoroutine(level13());
    }

    /// <summary>
    /// Level 14 has the same timing as level 13 but opens with SlimeRight plus RedSlimeRight. It
    /// also adds a SlimeBottom 1 s after the red spawn, for six enemies per 4 + 1.5 + 3 + 1 + 3 =
    /// 12.5 s.
    /// </summary>
    IEnumerator level14()
    {
        yield return new WaitForSeconds(4);
        Transform enemy5 = Instantiate(SlimeRight, GameObject.Find("q0").transform.position, transform.rotation) as Transform;
        Transform enemy6 = Instantiate(RedSlimeRight, GameObject.Find("q0").transform.position, transform.rotation) as Transform;
        yield return new WaitForSeconds(1.5f);
       
        Transform enemy1 = Instantiate(PurpleSlimeRandom, GameObject.Find("q0").transform.position, transform.rotation) as Transform;

        yield return new WaitForSeconds(3);

        if (UnityEngine.Random.Range(0, 2) > 0)
        {
            Transform enemy2 = Instantiate(RedSlimeRight, GameObject.Find("q0").transform.position, transform.rotation) as Transform;

        }
        else
        {
            Transform enemy2 = Instantiate(RedSlimeBottom, GameObject.Find("q0").transform.position, transform.rotation) as Transform;

        }

        yield return new WaitForSeconds(1f);
        Transform enemy4 = Instantiate(SlimeBottom, GameObject.Find("q0").transform.position, transform.rotation) as Transform;

        yield return new WaitForSeconds(3);

        if (UnityEngine.Random.Range(0, 2) > 0)
        {
            Transform enemy2 = Instantiate(SlimeBottom, GameObject.Find("q0").transform.position, transform.rotation) as Transform;

        }
        else
        {
            Transform enemy2 = Instantiate(SlimeRight, GameObject.Find("q0").transform.position, transform.rotation) as Transform;

        }

        StartCoroutine(level14());
    }

    /// <summary>
    /// Level 15 is the level14 pattern with a 7 s opening wait, so a cycle lasts 15.5 s. Its first
    /// cycle also adds a Monimop 0.5 s after the purple slime, which makes that cycle 16 s and
    /// seven enemies.
    /// </summary>
    IEnumerator level15()
    {
        yield return new WaitForSeconds(7);
        Transform enemy5 = Instantiate(SlimeRight, GameObject.Find("q0").transform.position, transform.rotation) as Transform;
        Transform enemy6 = Instantiate(RedSlimeRight, GameObject.Find("q0").transform.position, transform.rotation) as Transform;
        yield return new WaitForSeconds(1.5f);

        Transform enemy1 = Instantiate(PurpleSlimeRandom, GameObject.Find("q0").transform.position, transform.rotation) as Transform;

        // Once starOne is true it stays true, so later cycles skip both the Monimop and its
        // half-second wait.
        if (!starOne)
        {
            yield return new WaitForSeconds(.5f);
            Transform enemy7 = Instantiate(Monimop, GameObject.Find("q0").transform.position, transform.rotation) as Transform;
            starOne = true;
        }

        yield return new WaitForSeconds(3);

        if (UnityEngine.Random.Range(0, 2) > 0)
        {
            Transform enemy2 = Instantiate(RedSlimeRight, GameObject.Find("q0").transform.position, transform.rotation) as Transform;

        }
        else
        {
            Transform enemy2 = Instantiate(RedSlimeBottom, GameObject.Find("q0").transform.position, transform.rotation) as Transform;

        }

        yield return new WaitForSeconds(1f);
        Transform enemy4 = Instantiate(SlimeBottom, GameObject.Find("q0").transform.position, transform.rotation) as Transform;

        yield return new WaitForSeconds(3);

        if (UnityEngine.Random.Range(0, 2) > 0)
        {
            Transform enemy2 = Instantiate(SlimeBottom, GameObject.Find("q0").transform.position, transform.rotation) as Transform;

        }
        else
        {
            Transform enemy2 = Instantiate(SlimeRight, GameObject.Find("q0").transform.position, transform.rotation) as Transform;

        }

        StartCoroutine(level15());
    }

    /// <summary>
    /// Every 10 s, places a cherry, coin or clock 2 units above a random tile named q3 to q18. The
    /// upper bound 19 of the int Range is exclusive, and Range(0, 3) gives each pickup a
    /// one-in-three chance.
    /// </summary>
    IEnumerator levelSurvivePowerUp()
    {
        yield return new WaitForSeconds(10f);

        var rand = UnityEngine.Random.Range(3, 19);
        string pos = "q" + rand.ToString() + "";
        int  randPowerup = UnityEngine.Random.Range(0, 3);

        if (randPowerup == 0)
        {
            Transform power1 = Instantiate(cherry, new Vector3(GameObject.Find(pos).transform.position.x, GameObject.Find(pos).transform.position.y + 2f, GameObject.Find(pos).transform.position.z), new Quaternion(135, 0, 0, 0)) as Transform;
        }

        if (randPowerup == 1)
        {
            Transform power1 = Instantiate(coin, new Vector3(GameObject.Find(pos).transform.position.x, GameObject.Find(pos).transform.position.y + 2f, GameObject.Find(pos).transform.position.z), Quaternion.identity) as Transform;

        }

        if (randPowerup == 2)
        {
            Transform power1 = Instantiate(clock, new Vector3(GameObject.Find(pos).transform.position.x, GameObject.Find(pos).transform.position.y + 2f, GameObject.Find(pos).transform.position.z), Quaternion.identity) as Transform;
        }

        StartCoroutine(levelSurvivePowerUp());


    }

    /// <summary>
    /// Every 15 s, drops a coin 2 units above a random tile q3 to q18. It runs independently of
    /// levelSurvivePowerUp, so the two loops can pick the same tile.
    /// </summary>
    IEnumerator levelSurvivePowerUp2()
    {
        yield return new WaitForSeconds(15f);

        var rand2 = UnityEngine.Random.Range(3, 19);
        string pos2 = "q" + rand2.ToString() + "";

        Transform power2 = Instantiate(coin, new Vector3(GameObject.Find(pos2).transform.position.x, GameObject.Find(pos2).transform.position.y + 2f, GameObject.Find(pos2).transform.position.z), Quaternion.identity) as Transform;
        StartCoroutine(levelSurvivePowerUp2());
    }

    /// <summary>
    /// For 8 s, marks one tile either as a red TNT tile or as a green tile labelled 50, with even
    /// odds. It then restores the tile and rests 17 s, making a 25 s cycle. These tiles are objects
    /// named only by their number, and each needs a MeshRenderer and a Temporary component whose
    /// text object carries a Text.
    /// </summary>
    IEnumerator levelSurvivePowerUp3()
    {
        

        // Range(3, 18) yields 3 to 17 inclusive; the names have no q prefix, unlike the pickup
        // targets.
        var rand3 = UnityEngine.Random.Range(3, 18);
        string pos3 = rand3.ToString() ;

        // The three colours tested are the ones the tile loops paint, so a tile already held by
        // this loop, levelSurvivePowerUp4 or levelSurvivePowerUp5 is skipped. The retry has no
        // wait before this check, so repeated retries run within the same frame until a free tile
        // is drawn.
        if((GameObject.Find(pos3).GetComponent<MeshRenderer>().material.color == new Color(0.31764707f, 1f, 0f))|| (GameObject.Find(pos3).GetComponent<MeshRenderer>().material.color == new Color(0.31764707f, 0.99607843f, 0f)) || (GameObject.Find(pos3).GetComponent<MeshRenderer>().material.color == new Color(1f, 0f, 0f))) {

            StartCoroutine(levelSurvivePowerUp3());
            yield break;
        }

        // Holds the marked tile number while it is marked, and is reset to 0 afterwards. Zero
        // never names a tile here because picks start at 3.
        gameManager.Inst.colored = rand3;

  
        // Range(0, 2) < 1 is true only for 0, so TNT and the 50 tile have equal odds.
        if(UnityEngine.Random.Range(0, 2) < 1)
        {
            var p = GameObject.Find(pos3);
            p.GetComponent<MeshRenderer>().material.color = new Color(1f, 0f, 0f);
            p.GetComponent<Temporary>().text.GetComponent<Text>().text = "TNT";
        }
        else
        {
            var p = GameObject.Find(pos3);
            p.GetComponent<MeshRenderer>().material.color = new Color(0.31764707f, 1f, 0f);
            p.GetComponent<Temporary>().text.GetComponent<Text>().text = "50";
        }

        yield return new WaitForSeconds(8f);
        var p1 = GameObject.Find(pos3);
        // Restores the tile by copying the current colour of tile 19, which none of the tile loops
        // can pick because their ranges end at 17 or 10. The label becomes a single space.
        p1.GetComponent<MeshRenderer>().material.color = GameObject.Find("19").GetComponent<MeshRenderer>().material.color;
        p1.GetComponent<Temporary>().text.GetComponent<Text>().text = " ";
        gameManager.Inst.colored = 0;

        // 8 s marked plus this 17 s rest gives the 25 s cycle.
        yield return new WaitForSeconds(17);

        StartCoroutine(levelSurvivePowerUp3());


    }

    /// <summary>
    /// Variant launched once by a wave at multiplier 4. It uses only tiles 3 to 10 (Range(3, 11)),
    /// and its green result uses the 0.99607843 shade and reads 100. The pick goes into colored1,
    /// and the cycle is 8 s marked plus 3 s rest. Because it restarts itself, it keeps running even
    /// if the multiplier later changes.
    /// </summary>
    IEnumerator levelSurvivePowerUp4()
    {


        var rand4 = UnityEngine.Random.Range(3, 11);
        string pos4 = rand4.ToString();

        if ((GameObject.Find(pos4).GetComponent<MeshRenderer>().material.color == new Color(0.31764707f, 1f, 0f)) || (GameObject.Find(pos4).GetComponent<MeshRenderer>().material.color == new Color(0.31764707f, 0.99607843f, 0f)) || (GameObject.Find(pos4).GetComponent<MeshRenderer>().material.color == new Color(1f, 0f, 0f))) {

            StartCoroutine(levelSurvivePowerUp4());
            yield break;
        }

        // Kept separate from colored so this tile and the one from levelSurvivePowerUp3 can be
        // marked at the same time.
        gameManager.Inst.colored1 = rand4;


        if (UnityEngine.Random.Range(0, 2) < 1)
        {
            var p = GameObject.Find(pos4);
            p.GetComponent<MeshRenderer>().material.color = new Color(1f, 0f, 0f);
            p.GetComponent<Temporary>().text.GetComponent<Text>().text = "TNT";
        }
        else
        {
            var p = GameObject.Find(pos4);
            p.GetComponent<MeshRenderer>().material.color = new Color(0.31764707f, 0.99607843f, 0f);
            p.GetComponent<Temporary>().text.GetComponent<Text>().text = "100";
        }

        yield return new WaitForSeconds(8f);
        var p1 = GameObject.Find(pos4);
        p1.GetComponent<MeshRenderer>().material.color = GameObject.Find("19").GetComponent<MeshRenderer>().material.color;
        p1.GetComponent<Temporary>().text.GetComponent<Text>().text = " ";
        // Cleared only after the tile is restored, so colored1 stays non-zero for the whole 8 s
        // the tile is marked.
        gameManager.Inst.colored1 = 0;
        yield return new WaitForSeconds(3f);

        StartCoroutine(levelSurvivePowerUp4());

    }

    /// <summary>
    /// Variant launched once by a wave at multiplier 5. Every time, it marks a free tile 3 to 17 as
    /// TNT for 8 s and records it in colored2. It then restarts without a rest, so a new TNT tile
    /// appears about every 8.1 s.
    /// </summary>
    IEnumerator levelSurvivePowerUp5()
    {

        // Because this wait comes before the busy-tile check, each retry after drawing a busy tile
        // also costs 0.1 s, unlike in the other two tile loops.
        yield return new WaitForSeconds(.1f);

        var rand5 = UnityEngine.Random.Range(3, 18);
        string pos5 = rand5.ToString();

        if ((GameObject.Find(pos5).GetComponent<MeshRenderer>().material.color == new Color(0.31764707f, 1f, 0f)) || (GameObject.Find(pos5).GetComponent<MeshRenderer>().material.color == new Color(0.31764707f, 0.99607843f, 0f)) || (GameObject.Find(pos5).GetComponent<MeshRenderer>().material.color == new Color(1f, 0f, 0f))) {

            StartCoroutine(levelSurvivePowerUp5());
            yield break;
        }

        gameManager.Inst.colored2 = rand5;

        var p = GameObject.Find(pos5);
        p.GetComponent<MeshRenderer>().material.color = new Color(1f, 0f, 0f);
        p.GetComponent<Temporary>().text.GetComponent<Text>().text = "TNT";

        yield return new WaitForSeconds(8f);
        var p1 = GameObject.Find(pos5);
        p1.GetComponent<MeshRenderer>().material.color = GameObject.Find("19").GetComponent<MeshRenderer>().material.color;
        p1.GetComponent<Temporary>().text.GetComponent<Text>().text = " ";
        gameManager.Inst.colored2 = 0;

        StartCoroutine(levelSurvivePowerUp5());


    }

    /// <summary>
    /// One survival wave waits 5 s, then reads multiplier.multiplier once and runs the matching
    /// branch, which ends by starting the next wave. Multiplier 0 spawns 3 enemies over 5 + 2 + 1 +
    /// 1 + 1 = 10 s, 1 spawns 3 over 9 s, 2 spawns 4 over 10 s, and 3 to 5 spawn 6 over about 11 s.
    /// A value outside 0 to 5 matches no branch, so the coroutine ends without restarting and no
    /// more waves run.
    /// </summary>
    IEnumerator levelSurvive()
    {
        if (!firstPass) { yield return new WaitForSeconds(5f); firstPass = true; }

        else yield return new WaitForSeconds(5f);

        // Each spawn helper places one enemy and ends in the same frame it starts, so the waits
        // between these calls set the spacing.
        if (multiplier.multiplier == 0)
        {
            yield return new WaitForSeconds(2f);
            StartCoroutine(levelSurvive0());
            yield return new WaitForSeconds(1f);
            StartCoroutine(levelSurvive0());
            yield return new WaitForSeconds(1f);
            StartCoroutine(levelSurvive0());
            yield return new WaitForSeconds(1f);
            StartCoroutine(levelSurvive());
            yield break;
        }


        if (multiplier.multiplier == 1)
        {

            yield return new WaitForSeconds(1f);
            StartCoroutine(levelSurvive1());
            yield return new WaitForSeconds(1f);
            StartCoroutine(levelSurvive1());
            yield return new WaitForSeconds(1f);
            StartCoroutine(levelSurvive1());
            yield return new WaitForSeconds(1f);
            StartCoroutine(levelSurvive());
            yield break;
        }

        if (multiplier.multiplier == 2)
        {
            yield return new WaitForSeconds(1f);
            StartCoroutine(levelSurvive2());
            yield return new WaitForSeconds(1f);
            StartCoroutine(levelSurvive2());
            yield return new WaitForSeconds(1f);
            StartCoroutine(levelSurvive2());
            yield return new WaitForSeconds(1f);
            StartCoroutine(levelSurvive2());
            yield return new WaitForSeconds(1f);
            StartCoroutine(levelSurvive());
            yield break;
        }

        if (multiplier.multiplier == 3)
        {

            // The near-zero wait lets the first enemy of a multiplier 3 to 5 wave appear almost as
            // soon as the 5 s wave delay ends.
            yield return new WaitForSeconds(.01f);
            StartCoroutine(levelSurvive3());
            yield return new WaitForSeconds(1f);
            StartCoroutine(levelSurvive3());
            yield return new WaitForSeconds(1f);
            StartCoroutine(levelSurvive3());
            yield return new WaitForSeconds(1f);
            StartCoroutine(levelSurvive3());
            yield return new WaitForSeconds(1f);
            StartCoroutine(levelSurvive3());
            yield return new WaitForSeconds(1f);
            StartCoroutine(levelSurvive3());
            yield return new WaitForSeconds(1f);
            StartCoroutine(levelSurvive());
            yield break;



        }

        if (multiplier.multiplier == 4)
        {
            // Only the first wave at multiplier 4 launches the extra tile loop. Later waves at 4
            // skip it because multiFour stays true.
            if (!multiFour) { StartCoroutine(levelSurvivePowerUp4()); multiFour = true; }

            yield return new WaitForSeconds(.01f);
            StartCoroutine(levelSurvive3());
            yield return new WaitForSeconds(1f);
            StartCoroutine(levelSurvive3());
            yield return new WaitForSeconds(1f);
            StartCoroutine(levelSurvive3());
            yield return new WaitForSeconds(1f);
            StartCoroutine(levelSurvive3());
            yield return new WaitForSeconds(1f);
            StartCoroutine(levelSurvive3());
            yield return new WaitForSeconds(1f);
            StartCoroutine(levelSurvive3());
            yield return new WaitForSeconds(1f);
            StartCoroutine(levelSurvive());
            yield break;


        }

        if (multiplier.multiplier == 5)
        {
            // Latched by multiFive in the same way, so at most one levelSurvivePowerUp5 chain is
            // ever launched.
            if (!multiFive) { StartCoroutine(levelSurvivePowerUp5()); multiFive = true; }

            yield return new WaitForSeconds(.01f);
            StartCoroutine(levelSurvive3());
            yield return new WaitForSeconds(1f);
            StartCoroutine(levelSurvive3());
            yield return new WaitForSeconds(1f);
            StartCoroutine(levelSurvive3());
            yield return new WaitForSeconds(1f);
            StartCoroutine(levelSurvive3());
            yield return new WaitForSeconds(1f);
            StartCoroutine(levelSurvive3());
            yield return new WaitForSeconds(1f);
            StartCoroutine(levelSurvive3());
            yield return new WaitForSeconds(1f);
            StartCoroutine(levelSurvive());
            yield break;


        }



    }

    /// <summary>
    /// Enemy mix for multiplier 0, from an int roll 0 to 99: 0 to 50 (51%) gives a random plain
    /// slime, 85 to 99 (15%) a purple one, and 51 to 84 (34%) a random red one. Because the tests
    /// run in this order, a roll of exactly 50 counts as plain.
    /// </summary>
    IEnumerator levelSurvive0()
    {
        int random = UnityEngine.Random.Range(0, 100);

        if (random <= 50)
        {

            if (UnityEngine.Random.Range(0, 2) > 0)
            {
                Transform enemy1 = Instantiate(SlimeBottom, GameObject.Find("q0").transform.position, transform.rotation) as Transform;
            }
            else
            {
                Transform enemy1 = Instantiate(SlimeRight, GameObject.Find("q0").transform.position, transform.rotation) as Transform;
            }



            yield break;
        }

        if (random >= 85)
        {

            Transform enemy3 = Instantiate(PurpleSlimeRandom, GameObject.Find("q0").transform.position, transform.rotation) as Transform;



            yield break;
        }

        if (random >= 50)
        {

            if (UnityEngine.Random.Range(0, 2) > 0)
            {
                Transform enemy2 = Instantiate(RedSlimeBottom, GameObject.Find("q0").transform.position, transform.rotation) as Transform;

            }
            else
            {
                Transform enemy2 = Instantiate(RedSlimeRight, GameObject.Find("q0").transform.position, transform.rotation) as Transform;

            }



            yield break;
        }












    }

    /// <summary>
    /// Enemy mix for multiplier 1: 0 to 40 (41%) gives a random plain slime, 80 to 99 (20%) a
    /// random red one, and 41 to 79 (39%) PurpleSlimeRandom. Every roll lands in exactly one
    /// branch.
    /// </summary>
    IEnumerator levelSurvive1()
    {
        int random = UnityEngine.Random.Range(0, 100);

        if (random <= 40)
        {

            if (UnityEngine.Random.Range(0, 2) > 0)
            {
                Transform enemy1 = Instantiate(SlimeBottom, GameObject.Find("q0").transform.position, transform.rotation) as Transform;
            }
            else
            {
                Transform enemy1 = Instantiate(SlimeRight, GameObject.Find("q0").transform.position, transform.rotation) as Transform;

            }
            yield break;
        }

        if (random >= 80)
        {

            if (UnityEngine.Random.Range(0, 2) > 0)
            {
                Transform enemy2 = Instantiate(RedSlimeBottom, GameObject.Find("q0").transform.position, transform.rotation) as Transform;

            }
            else
            {
                Transform enemy2 = Instantiate(RedSlimeRight, GameObject.Find("q0").transform.position, transform.rotation) as Transform;

            }
            yield break;
        }

        if (random >= 40)
        {

            Transform enemy3 = Instantiate(PurpleSlimeRandom, GameObject.Find("q0").transform.position, transform.rotation) as Transform;

            yield break;
        }
    }

    /// <summary>
    /// Enemy mix for multiplier 2, with the highest thresholds tested first: 0 to 30 (31%) plain,
    /// 98 to 99 (2%) Monimop, 80 to 97 (18%) colorerSlime, 60 to 79 (20%) purple, and 31 to 59
    /// (29%) red. For example, a roll of 85 fails &lt;= 30 and &gt;= 98, then matches &gt;= 80 and
    /// spawns colorerSlime.
    /// </summary>
    IEnumerator levelSurvive2()
    {

        int random = UnityEngine.Random.Range(0, 100);

        if (random <= 30)
        {

            if (UnityEngine.Random.Range(0, 2) > 0)
            {
                Transform enemy1 = Instantiate(SlimeBottom, GameObject.Find("q0").transform.position, transform.rotation) as Transform;
            }
            else
            {
                Transform enemy1 = Instantiate(SlimeRight, GameObject.Find("q0").transform.position, transform.rotation) as Transform;

            }
            yield break;
        }

        if (random >= 98)
        {

            Transform enemy5 = Instantiate(Monimop, GameObject.Find("q0").transform.position, transform.rotation) as Transform;

            yield break;
        }

        if (random >= 80)
        {

            Transform enemy4 = Instantiate(colorerSlime, GameObject.Find("q0").transform.position, transform.rotation) as Transform;

            yield break;
        }

        if (random >= 60)
        {

            Transform enemy3 = Instantiate(PurpleSlimeRandom, GameObject.Find("q0").transform.position, transform.rotation) as Transform;

            yield break;
        }


        if (random >= 30)
        {

            if (UnityEngine.Random.Range(0, 2) > 0)
            {
                Transform enemy2 = Instantiate(RedSlimeBottom, GameObject.Find("q0").transform.position, transform.rotation) as Transform;

            }
            else
            {
                Transform enemy2 = Instantiate(RedSlimeRight, GameObject.Find("q0").transform.position, transform.rotation) as Transform;

            }
            yield break;
        }













    }

    /// <summary>
    /// Enemy mix shared by multipliers 3, 4 and 5: 0 to 20 (21%) plain, 90 to 99 (10%) Monimop, 75
    /// to 89 (15%) colorerSlime, 40 to 74 (35%) purple, and 21 to 39 (19%) red. Every roll from 0
    /// to 99 reaches one branch.
    /// </summary>
    IEnumerator levelSurvive3()
    {
        int random = UnityEngine.Random.Range(0, 100);

        if (random <= 20)
        {

            if (UnityEngine.Random.Range(0, 2) > 0)
            {
                Transform enemy1 = Instantiate(SlimeBottom, GameObject.Find("q0").transform.position, transform.rotation) as Transform;
            }
            else
            {
                Transform enemy1 = Instantiate(SlimeRight, GameObject.Find("q0").transform.position, transform.rotation) as Transform;

            }
            yield break;
        }

        if (random >= 90)
        {

            Transform enemy5 = Instantiate(Monimop, GameObject.Find("q0").transform.position, transform.rotation) as Transform;

            yield break;
        }

        if (random >= 75)
        {

            Transform enemy4 = Instantiate(colorerSlime, GameObject.Find("q0").transform.position, transform.rotation) as Transform;

            yield break;
        }

        if (random >= 40)
        {

            Transform enemy3 = Instantiate(PurpleSlimeRandom, GameObject.Find("q0").transform.position, transform.rotation) as Transform;

            yield break;
        }


        // Rolls from 21 to 39 reach this branch, because 20 and below were already taken by the
        // plain-slime test above.
        if (random >= 20)
        {

            if (UnityEngine.Random.Range(0, 2) > 0)
            {
                Transform enemy2 = Instantiate(RedSlimeBottom, GameObject.Find("q0").transform.position, transform.rotation) as Transform;

            }
            else
            {
                Transform enemy2 = Instantiate(RedSlimeRight, GameObject.Find("q0").transform.position, transform.rotation) as Transform;

            }
            yield break;
        }
    }





}
