/*
 * Moves a character from cube to cube on a board of cubes when it gets direction input from keys
 * or from public button methods. Start must run first: it finds the result panels, the
 * enemyController object and the starting cube by name. A move calls moveCharacter, which sets the
 * target cube and the Jump state. Update then eases the character toward that cube each frame and
 * sets the animator from the state. Touching an enemy starts dead, which blocks input for good,
 * and touching a small star spawns an effect.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class characterController : MonoBehaviour
{

    /// <summary>
    /// Update maps each state to the animator's "State" integer: Idle 0, Jump 1, Dead 2.
    /// </summary>
    private enum State
    {
        Idle,
        Jump,
        Dead
    }

    /// <summary>
    /// The cube the character stands on or is jumping to; its nearestCubes neighbours decide which
    /// moves are allowed, and a null neighbour blocks that direction.
    /// </summary>
    public GameObject currentCube;
    private Animator anim;

    /// <summary>
    /// This class only ever clears this flag, in dead(), so input works only if it is set true
    /// somewhere else.
    /// </summary>
    public bool isControllable;
    public GameObject uiLose;
    public GameObject uiWin;

    public leveController multiplier;

    public GameObject canvasPrefab;
    public GameObject smokeFx, starFx;
    public GameObject enemyControl;
    public Color winColor;


    /// <summary>
    /// Starts as Idle, the enum's first value.
    /// </summary>
    private State statement;
    public int thisLevel;


    void Start()
    {
        // Replaces any Inspector value with red 0, green 255/255 = 1, blue 2/255 ≈ 0.008 and alpha
        // 1.
        winColor = new Color(0, 255f / 255f, 2f / 255f, 1);
        anim = GetComponent<Animator>();
        Transform myHp = Instantiate(canvasPrefab, new Vector3(this.transform.position.x, this.transform.position.y + 1, this.transform.position.z), this.transform.rotation) as Transform;

        // GameObject.Find only returns active objects, so both result panels must be active in the
        // scene when Start runs; they are hidden here.
        uiLose = GameObject.Find("ResultLose");
        uiLose.SetActive(false);
        uiWin = GameObject.Find("ResultWin");
        uiWin.SetActive(false);
        

        // The object named enemyController must carry both an enemyController and a leveController
        // component.
        thisLevel = GameObject.Find("enemyController").GetComponent<enemyController>().level;

        currentCube = GameObject.Find("q1");
        multiplier = GameObject.Find("enemyController").GetComponent<leveController>();
}

void Update()
    {
        // StartCoroutine runs moveCharacter up to its first yield at once, so currentCube and
        // statement change right away. This outer check is not repeated, so a second direction
        // released in the same frame reads the new cube's neighbours and chains a second move.
        if (isControllable && statement != State.Jump)
        {
            if (Input.GetButtonUp("Right") && currentCube.GetComponent<nearestCubes>().right != null)
            {
                transform.rotation = new Quaternion(transform.rotation.x, 220, transform.rotation.z, 115);
                StartCoroutine(moveCharacter(currentCube.GetComponent<nearestCubes>().right));
            }

            if (Input.GetButtonUp("Left") && currentCube.GetComponent<nearestCubes>().left != null)
            {
                transform.rotation = new Quaternion(transform.rotation.x, 220, transform.rotation.z, -550);
                StartCoroutine(moveCharacter(currentCube.GetComponent<nearestCubes>().left));
            }

            if (Input.GetButtonUp("Top") && currentCube.GetComponent<nearestCubes>().top != null)
            {
                transform.rotation = new Quaternion(transform.rotation.x, 220, transform.rotation.z, 500);
                StartCoroutine(moveCharacter(currentCube.GetComponent<nearestCubes>().top));
            }

            if (Input.GetButtonUp("Bottom") && currentCube.GetComponent<nearestCubes>().bottom != null)
            {
                transform.rotation = new Quaternion(transform.rotation.x, 220, transform.rotation.z, -100);
                StartCoroutine(moveCharacter(currentCube.GetComponent<nearestCubes>().bottom));
            }
        }


        if (statement == State.Jump)
        {
            anim.SetInteger("State", 1);
            // With t = deltaTime × 20, at 60 fps t ≈ 0.33, so each frame covers about a third of
            // the remaining distance to a point one unit above the cube.
            transform.position = Vector3.Slerp(transform.position, new Vector3(currentCube.transform.position.x, currentCube.transform.position.y + 1, currentCube.transform.position.z), Time.deltaTime * 20);
        }
        if (statement == State.Idle)
        {
            anim.SetInteger("State", 0);
        }
        // While dead the character keeps easing onto currentCube, so dying mid-jump still lands it
        // on the target cube.
        if (statement == State.Dead)
        {
            transform.position = Vector3.Slerp(transform.position, new Vector3(currentCube.transform.position.x, currentCube.transform.position.y + 1, currentCube.transform.position.z), Time.deltaTime * 20);
            anim.SetInteger("State", 2);
        }

    }


    public void OnTriggerEnter(Collider myTrigger)
    {
        // Touching each enemy destroys it and starts dead() again.
        if (myTrigger.gameObject.tag == "Enemy")
        {
            Destroy(myTrigger.gameObject);
            StartCoroutine(dead());
        }

        if (myTrigger.gameObject.tag == "starSmall")
        {
            Destroy(myTrigger.gameObject);
            // The star effect appears where the star was, raised one unit and shifted 0.5 along
            // negative z.
            Transform startInstantiate = Instantiate(starFx, new Vector3(myTrigger.transform.position.x, myTrigger.transform.position.y + 1, myTrigger.transform.position.z - 0.5f), this.transform.rotation) as Transform;
        }
    }


    /// <summary>
    /// Like the keyboard path in Update, these button handlers do nothing while dead or mid-jump.
    /// </summary>
    public void inputBottom()
    {

        if (isControllable == false || statement == State.Jump || currentCube.GetComponent<nearestCubes>().bottom == null)
        {
            return;
        }
        transform.rotation = new Quaternion(transform.rotation.x, 220, transform.rotation.z, -100);
        StartCoroutine(moveCharacter(currentCube.GetComponent<nearestCubes>().bottom));
    }

    public void inputTop()
    {
        if (isControllable == false || statement == State.Jump || currentCube.GetComponent<nearestCubes>().top == null)
        {
            return;
        }
        transform.rotation = new Quaternion(transform.rotation.x, 220, transform.rotation.z, 500);
        StartCoroutine(moveCharacter(currentCube.GetComponent<nearestCubes>().top));
    }

    public void inputRight()
    {

        if (isControllable == false || statement == State.Jump || currentCube.GetComponent<nearestCubes>().right == null)
        {
            return;
        }
        transform.rotation = new Quaternion(transform.rotation.x, 220, transform.rotation.z, 115);
        StartCoroutine(moveCharacter(currentCube.GetComponent<nearestCubes>().right));
    }

    public void inputLeft()
    {
        if (isControllable == false || statement == State.Jump || currentCube.GetComponent<nearestCubes>().left == null)
        {
            return;
        }
        transform.rotation = new Quaternion(transform.rotation.x, 220, transform.rotation.z, -550);
        StartCoroutine(moveCharacter(currentCube.GetComponent<nearestCubes>().left));
    }

    /// <summary>
    /// Turns off input and the enemyControl object, then spawns smoke one unit above the character.
    /// </summary>
    IEnumerator dead()
    {
        isControllable = false;
        statement = State.Dead;
        enemyControl.SetActive(false);
        Transform smokeFxs = Instantiate(smokeFx, new Vector3(this.transform.position.x, this.transform.position.y + 1, this.transform.position.z), this.transform.rotation) as Transform;
        yield return new WaitForSeconds(2f);
    }

    IEnumerator moveCharacter(GameObject target)
    {
        // The target cube is set before the wait, so Update's Slerp heads for the new cube during
        // the jump. Input is refused during those 0.2 s.
        currentCube = target;
        statement = State.Jump;
        yield return new WaitForSeconds(0.2f);
        // Keeps a death that happened during the jump from being reset to Idle.
        if (statement != State.Dead)
        {
            statement = State.Idle;
        }
        // The cube is tinted winColor after every jump, even if the character died during it.
        currentCube.GetComponent<MeshRenderer>().material.color = winColor;
    }
}
