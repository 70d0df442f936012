/*
 * Runs a cosmetics shop with three independent carousels, for head, face and body items. Each
 * carousel shows a left, middle and right slot around an integer index into a fixed list: heads
 * 0–18, faces 0–10, bodies 0–9. At start the code seeds first-launch data and maps the stored
 * preference strings back to indices. The arrow handlers shift all three indices by one and
 * redraw; each redraw writes the middle item's name to headsPref, facePref or bodyPref, saves
 * PlayerPrefs and messages the player object. The redraw also sets a buy button whose label
 * ("100", "WEAR" or "OK") is the state the push handlers read to spend 100 coins or to commit the
 * previewed item. Apart from the indices, all state lives in PlayerPrefs, where ownership of an
 * item is a "<name>Buyed" int set to 1.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

/// <summary>
/// Three parallel sets of fields, methods and PlayerPrefs keys repeat the same flow, one set per
/// category. A change to one category's flow has to be mirrored in the other two for them to keep
/// behaving alike.
/// </summary>
public class Shop : MonoBehaviour {

	/// <summary>
	/// If left unassigned, this is filled in by playerFinder; until then every redraw skips its
	/// SendMessage to the player.
	/// </summary>
	public GameObject player;

    // for heads
	private int currentHeadLeft, currentHeadMiddle, currentHeadRight;
    /// <summary>
    /// The private indices above stay exactly one apart (left = middle − 1, right = middle + 1):
    /// Starter derives the neighbours from middle, and the changeItem methods move all three
    /// together. Each canvas object must hold a RawImage in itself or a child, and the redraw swaps
    /// that RawImage's texture.
    /// </summary>
    public GameObject canvasHeadLeft, canvasHeadMiddle, canvasHeadRight;

    // for faces
    private int currentFaceLeft, currentFaceMiddle, currentFaceRight;
    /// <summary>
    /// Face indices follow the same one-apart rule, with valid items at 0–10 and sentinels -1 and
    /// 11 for the hidden end slots.
    /// </summary>
    public GameObject canvasFaceLeft, canvasFaceMiddle, canvasFaceRight;

    // for bodies
    private int currentBodyLeft, currentBodyMiddle, currentBodyRight;
    /// <summary>
    /// Body indices follow the same one-apart rule, with valid items at 0–9 and sentinels -1 and 10
    /// for the hidden end slots.
    /// </summary>
    public GameObject canvasBodyLeft, canvasBodyMiddle, canvasBodyRight;

    // heads textures
    public Texture noneHead, androHead, cylinderHead, mushHead, 
    mickeyHead, appleHead, devilHead, propellerHead, romeHelmet, cowboyHat, 
    minionHead, mohawkHead, buboHead, asterixHead, hedgehogHead, frogHead,
    haloHead, cardboxHead, robinHead; 

    // faces textures
    public Texture noneFace, mustache, glasses, beard, goggles,
                    beardAsterix, starGlasses, triangleBeard, ciga, leps, dddglassesTex;

    // body textures
    public Texture noneBody, fall, rambo, miniKey, wings, redwings, blackTex, blueTex, maracasTex, shswTex;


	/// <summary>
	/// When a purchase lacks coins, notEnough resets this object's Text colour to opaque red and
	/// fades it out, so the object must carry a Text component.
	/// </summary>
	public GameObject notEnoughText;
	/// <summary>
	/// Shows the coin balance. It is written in the first-launch block and after each successful
	/// purchase in any category.
	/// </summary>
	public Text coinsText;

	// for heads
	public GameObject left;
	/// <summary>
	/// Hidden together with left when the left index is -1, and shown again when it is 0 or more.
	/// </summary>
	public GameObject leftbh;
	/// <summary>
	/// Right-side counterpart of left and leftbh: both are hidden when the right head index reaches
	/// 19, one past the last head, and shown again by any branch for indices 1–18.
	/// </summary>
	public GameObject right;
	public GameObject rightbh;

    // for faces
    public GameObject leftFace;
    /// <summary>
    /// Face counterparts of the head end-slot objects; they are hidden at face index -1 or 11.
    /// </summary>
    public GameObject leftbhFace;
    public GameObject rightFace;
    public GameObject rightbhFace;

    // for bodies
    public GameObject leftBody;
    /// <summary>
    /// Body counterparts of the head end-slot objects; they are hidden at body index -1 or 10.
    /// </summary>
    public GameObject leftbhBody;
    public GameObject rightBody;
    public GameObject rightbhBody;

    // for heads
    public GameObject headButtonToBuy;
    /// <summary>
    /// buyButton tints this button's material, so it needs a Renderer. The text object needs a Text
    /// whose label doubles as the button's state.
    /// </summary>
    public GameObject headButtonToBuyText;
    // for faces
    public GameObject faceButtonToBuy;
    /// <summary>
    /// Face buy button and its label, with the same Renderer and Text requirements as the head
    /// pair.
    /// </summary>
    public GameObject faceButtonToBuyText;
    // for body
    public GameObject bodyButtonToBuy;
    /// <summary>
    /// Body buy button and its label, with the same Renderer and Text requirements as the head
    /// pair.
    /// </summary>
    public GameObject bodyButtonToBuyText;

	// Use this for initialization
	void Start (){
        // WaitForSeconds counts scaled time, so the playerFinder and notEnough coroutines would
        // never resume if timeScale stayed at 0.
        Time.timeScale = 1;
        // Marks the default head as owned on every start, before Starter reads or seeds anything,
        // so it can be worn without buying.
        PlayerPrefs.SetInt("AndroHeadBuyed", 1);

        // Must run after the ownership line above, because the first redraw inside Starter calls
        // buyButton for AndroHeadBuyed.
        Starter();
	} // Start end
    
    // method to start game
    private void Starter()
    {
        // GetInt returns 0 for a missing key, so this block runs only until FirstLaunch is written
        // as 1. It grants 150 coins, owns the shared empty item, and picks AndroHead as both
        // previewed and committed head.
        if (PlayerPrefs.GetInt("FirstLaunch") == 0) {
			PlayerPrefs.SetInt("coins", 150);
			coinsText.text = (PlayerPrefs.GetInt("coins")).ToString();

            // A single noneBuyed key covers the empty item in all three categories, since each
            // redraw at index 0 checks this same key.
            PlayerPrefs.SetInt("noneBuyed", 1);

            PlayerPrefs.SetString("headsPref", "AndroHead");
            // The committed head starts equal to the preview, so buyButton shows "OK" for
            // AndroHead on the first screen.
            PlayerPrefs.SetString("headsPrefSaved", PlayerPrefs.GetString("headsPref"));

            PlayerPrefs.SetString("facePref", "none");
            PlayerPrefs.SetString("bodyPref", "none");


            PlayerPrefs.SetInt("Last", 0);



			PlayerPrefs.SetInt("FirstLaunch", 1);
		}

		// Runs alongside the rest of setup; the redraws below can happen before the player is
		// found, and they then skip their SendMessage.
		StartCoroutine(playerFinder());

		// Maps the saved head name to its carousel index. The names are distinct, so at most one
		// branch fires. A name not in this list leaves currentHeadMiddle at its prior value (0 on
		// a fresh component), which the redraw then turns into headsPref "none".
		if (PlayerPrefs.GetString("headsPref") == "none"){
			currentHeadMiddle = 0;
		}
		if (PlayerPrefs.GetString("headsPref") == "AndroHead"){
			currentHeadMiddle = 1;
		}

		if (PlayerPrefs.GetString("headsPref") == "Cylinder"){
			currentHeadMiddle = 2;
		}

		if (PlayerPrefs.GetString("headsPref") == "Mushhead"){
			currentHeadMiddle = 3;
		}

		if (PlayerPrefs.GetString("headsPref") == "Mickeyhead"){
			currentHeadMiddle = 4;
		}

		if (PlayerPrefs.GetString("headsPref") == "Apple"){
			currentHeadMiddle = 5;
		}

		if (PlayerPrefs.GetString("headsPref") == "Devilhead"){
			currentHeadMiddle = 6;
		}

		if (PlayerPrefs.GetString("headsPref") == "PropellerHead"){
			currentHeadMiddle = 7;
		}

        // Stored names do not always follow the texture field names (Roma pairs with romeHelmet,
        // Cowboy with cowboyHat). These strings must match the ones changeTextures writes, or a
        // saved head is restored to the wrong index.
        if (PlayerPrefs.GetString("headsPref") == "Roma"){
            currentHeadMiddle = 8;
        }

        if (PlayerPrefs.GetString("headsPref") == "Cowboy"){
            currentHeadMiddle = 9;
        }

        if (PlayerPrefs.GetString("headsPref") == "MinionHead"){
            currentHeadMiddle = 10;
        }

        if (PlayerPrefs.GetString("headsPref") == "MohawkHead"){
            currentHeadMiddle = 11;
        }

        if (PlayerPrefs.GetString("headsPref") == "BuboHead"){
            currentHeadMiddle = 12;
        }

        if (PlayerPrefs.GetString("headsPref") == "AsterixHead"){
            currentHeadMiddle = 13;
        }

        if (PlayerPrefs.GetString("headsPref") == "HedgehogHead"){
            currentHeadMiddle = 14;
        }

        if (PlayerPrefs.GetString("headsPref") == "FrogHead"){
            currentHeadMiddle = 15;
        }

        if (PlayerPrefs.GetString("headsPref") == "Halo"){
            currentHeadMiddle = 16;
        }

        if (PlayerPrefs.GetString("headsPref") == "Cardbox"){
            currentHeadMiddle = 17;
        }

        if (PlayerPrefs.GetString("headsPref") == "RobinHead"){
            currentHeadMiddle = 18;
        }



		// The neighbours derive from the middle. With AndroHead (1), the left slot shows index 0
		// and the right slot index 2; at middle 0 the left index is -1 and that slot is hidden.
		currentHeadLeft = currentHeadMiddle - 1;
		currentHeadRight = currentHeadMiddle + 1;



		// Heads are redrawn before faces and bodies are mapped. Each redraw calls PlayerPrefs.Save
		// and, if the player is known, sends its own message.
		changeTextures();

        // for faces

        if (PlayerPrefs.GetString("facePref") == "none"){
            // Same mapping for faces. The order here fixes the carousel order (index 1 Sunglasses,
            // 2 Mustache) and must match changeTexturesFaces.
            currentFaceMiddle = 0;
        }
        if (PlayerPrefs.GetString("facePref") == "Sunglasses"){
            currentFaceMiddle = 1;
        }
        if (PlayerPrefs.GetString("facePref") == "Mustache"){
            currentFaceMiddle = 2;
        }
        if (PlayerPrefs.GetString("facePref") == "Beard"){
            currentFaceMiddle = 3;
        }

        if (PlayerPrefs.GetString("facePref") == "Goggles"){
            currentFaceMiddle = 4;
        }

        if (PlayerPrefs.GetString("facePref") == "BeardAsterix"){
            currentFaceMiddle = 5;
        }

        if (PlayerPrefs.GetString("facePref") == "StarGlasses"){
            currentFaceMiddle = 6;
        }

        if (PlayerPrefs.GetString("facePref") == "TriangleBeard"){
            currentFaceMiddle = 7;
        }

        if (PlayerPrefs.GetString("facePref") == "Ciga"){
            currentFaceMiddle = 8;
        }

        if (PlayerPrefs.GetString("facePref") == "Leps"){
            currentFaceMiddle = 9;
        }

        if (PlayerPrefs.GetString("facePref") == "Dddglass"){
            currentFaceMiddle = 10;
        }

        // With facePref "none" this gives -1, 0, 1, so the left face slot starts hidden and
        // Sunglasses fills the right slot.
        currentFaceLeft = currentFaceMiddle - 1;
        currentFaceRight = currentFaceMiddle + 1;

        changeTexturesFaces();

        // for body

        if (PlayerPrefs.GetString("bodyPref") == "none"){
            // Same mapping for bodies; names such as WingsRed and ShSw must match the strings
            // changeTexturesBody writes.
            currentBodyMiddle = 0;
        }
        if (PlayerPrefs.GetString("bodyPref") == "Fall"){
            currentBodyMiddle = 1;
        }
        if (PlayerPrefs.GetString("bodyPref") == "Rambo"){
            currentBodyMiddle = 2;
        }
        if (PlayerPrefs.GetString("bodyPref") == "MiniKey"){
            currentBodyMiddle = 3;
        }

        if (PlayerPrefs.GetString("bodyPref") == "Wings"){
            currentBodyMiddle = 4;
        }

        if (PlayerPrefs.GetString("bodyPref") == "WingsRed"){
            currentBodyMiddle = 5;
        }

        if (PlayerPrefs.GetString("bodyPref") == "Black"){
            currentBodyMiddle = 6;
        }

        if (PlayerPrefs.GetString("bodyPref") == "Blue"){
            currentBodyMiddle = 7;
        }

        if (PlayerPrefs.GetString("bodyPref") == "Maracas"){
            currentBodyMiddle = 8;
        }

        if (PlayerPrefs.GetString("bodyPref") == "ShSw"){
            currentBodyMiddle = 9;
        }


        // With bodyPref "none" this gives -1, 0, 1, so the left body slot starts hidden and Fall
        // fills the right slot.
        currentBodyLeft = currentBodyMiddle - 1;
        currentBodyRight = currentBodyMiddle + 1;

        changeTexturesBody();
    }

    // Update is called once per frame
	void Update () {
        // On Android the back key arrives as KeyCode.Escape, so it also quits here;
        // Application.Quit has no effect in the Editor.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Application.Quit();
        }
    }

	/// <summary>
	/// Public so a UI button can call it; it has the same effect as pressing Escape.
	/// </summary>
	public void Exit()
	{
		Application.Quit();
	}

	/// <summary>
	/// Polls once a second for an object tagged Player. Each pass that still has no player tries a
	/// lookup, waits one second and starts a fresh copy of itself, so the chain ends on the first
	/// pass that finds player already set.
	/// </summary>
	IEnumerator playerFinder(){
		if (player == null){
			// FindGameObjectWithTag returns null when no active object carries the tag, which
			// leaves player null for the next pass.
			player = GameObject.FindGameObjectWithTag ("Player");

			yield return new WaitForSeconds (1);

			// Starts a new coroutine instead of looping. Each copy ends right after starting the
			// next, so only one copy is ever waiting.
			StartCoroutine (playerFinder ());
		} else {
			yield break;
		}
	}

    // changeTexture for Heads
	private void changeTextures()
 {
        // leftbh == pic in shop
        // left == wearing pic

        // left == -1 - hide left
        if (currentHeadLeft == -1)
        {
            // A left index of -1 means the middle is the first head, so there is no left neighbour
            // to show. Any later left index from 0 to 17 re-activates both objects in its own
            // branch.
            left.SetActive(false);
            leftbh.SetActive(false);
        }
        
        // right == 19 - hide right
        if (currentHeadRight == 19)
        {
            // 19 is one past the last head (18). The branches below re-activate the right objects
            // only for indices 1–18, which is why there is no branch for right index 0.
            right.SetActive(false);
            rightbh.SetActive(false);
        }


        // situation == 0
        if (currentHeadLeft == 0)
        {
            // Each index k has up to three branches. left == k shows and fills the left slot,
            // middle == k fills the middle and makes k the previewed head, and right == k shows
            // and fills the right slot. The three indices always differ, so each branch fires for
            // a different k.
            left.SetActive(true);
            leftbh.SetActive(true);
            canvasHeadLeft.GetComponentInChildren<RawImage>().texture = noneHead;
        }

        if (currentHeadMiddle == 0)
        {
            // headsPref is written before buyButton is called, because buyButton compares
            // headsPref with headsPrefSaved to choose "OK" or "WEAR".
            canvasHeadMiddle.GetComponentInChildren <RawImage> ().texture = noneHead;
            PlayerPrefs.SetString("headsPref", "none");
            // The key passed is the headsPref value plus "Buyed". pushButtonBuy builds the same
            // key when buying, so ownership written there is found here.
            buyButton("noneBuyed");
        }
        

        // situation == 1
        if (currentHeadLeft == 1)
        {
            left.SetActive(true);
            leftbh.SetActive(true);
            canvasHeadLeft.GetComponentInChildren<RawImage>().texture = androHead;
        }

        if (currentHeadMiddle == 1)
        {
            // Browsing alone rewrites headsPref to whatever item is in the middle, owned or not;
            // only headsPrefSaved records the committed choice.
            canvasHeadMiddle.GetComponentInChildren <RawImage> ().texture = androHead;
            PlayerPrefs.SetString("headsPref", "AndroHead");
            buyButton("AndroHeadBuyed");
        }

        if (currentHeadRight == 1) {
            right.SetActive(true);
            rightbh.SetActive(true);
            canvasHeadRight.GetComponentInChildren<RawImage>().texture = androHead;
        }

        if (currentHeadLeft == 2){
			left.SetActive(true);
			leftbh.SetActive(true);
			canvasHeadLeft.GetComponentInChildren<RawImage> ().texture = cylinderHead;
		}

		if (currentHeadMiddle == 2){
			canvasHeadMiddle.GetComponentInChildren <RawImage> ().texture = cylinderHead;
			PlayerPrefs.SetString("headsPref", "Cylinder");
			// Example: browsing from a committed AndroHead to an unbought Cylinder reads
			// CylinderBuyed as 0, so the label becomes "100".
			buyButton("CylinderBuyed");
		}

		if (currentHeadRight == 2) {
			right.SetActive(true);
			rightbh.SetActive(true);
			canvasHeadRight.GetComponentInChildren<RawImage>().texture = cylinderHead;
		}

		if (currentHeadLeft == 3){
			left.SetActive(true);
			leftbh.SetActive(true);
			canvasHeadLeft.GetComponentInChildren<RawImage> ().texture = mushHead;
		}

		if (currentHeadMiddle == 3){
			canvasHeadMiddle.GetComponentInChildren <RawImage> ().texture = mushHead;
			PlayerPrefs.SetString("headsPref", "Mushhead");
			buyButton("MushheadBuyed");
		}

		if (currentHeadRight == 3) {
			right.SetActive(true);
			rightbh.SetActive(true);
			canvasHeadRight.GetComponentInChildren<RawImage>().texture = mushHead;
		}

		if (currentHeadLeft == 4){
			left.SetActive(true);
			leftbh.SetActive(true);
			canvasHeadLeft.GetComponentInChildren<RawImage> ().texture = mickeyHead;
		}

		if (currentHeadMiddle == 4){
			canvasHeadMiddle.GetComponentInChildren <RawImage> ().texture = mickeyHead;
			PlayerPrefs.SetString("headsPref", "Mickeyhead");
			buyButton("MickeyheadBuyed");
		}

		if (currentHeadRight == 4) {
			right.SetActive(true);
			rightbh.SetActive(true);
			canvasHeadRight.GetComponentInChildren<RawImage>().texture = mickeyHead;
		}

		if (currentHeadLeft == 5){
			left.SetActive(true);
			leftbh.SetActive(true);
			canvasHeadLeft.GetComponentInChildren<RawImage> ().texture = appleHead;
		}

		// The middle branch for each index writes headsPref and then refreshes the button, so the
		// preview and the button state always describe the same head.
		if (currentHeadMiddle == 5){
			canvasHeadMiddle.GetComponentInChildren <RawImage> ().texture = appleHead;
			PlayerPrefs.SetString("headsPref", "Apple");
			buyButton("AppleBuyed");
		}

		if (currentHeadRight == 5) {
			right.SetActive(true);
			rightbh.SetActive(true);
			canvasHeadRight.GetComponentInChildren<RawImage>().texture = appleHead;
		}

		if (currentHeadLeft == 6){
			left.SetActive(true);
			leftbh.SetActive(true);
			canvasHeadLeft.GetComponentInChildren<RawImage> ().texture = devilHead;
		}

		if (currentHeadMiddle == 6){
			canvasHeadMiddle.GetComponentInChildren <RawImage> ().texture = devilHead;
			PlayerPrefs.SetString("headsPref", "Devilhead");
			buyButton("DevilheadBuyed");
		}

		if (currentHeadRight == 6) {
			right.SetActive(true);
			rightbh.SetActive(true);
			canvasHeadRight.GetComponentInChildren<RawImage>().texture = devilHead;
		}

		if (currentHeadLeft == 7){
			left.SetActive(true);
			leftbh.SetActive(true);
			canvasHeadLeft.GetComponentInChildren<RawImage> ().texture = propellerHead;
		}

		if (currentHeadMiddle == 7){
			canvasHeadMiddle.GetComponentInChildren <RawImage> ().texture = propellerHead;
			PlayerPrefs.SetString("headsPref", "PropellerHead");
			buyButton("PropellerHeadBuyed");
		}

		if (currentHeadRight == 7) {
			right.SetActive(true);
			rightbh.SetActive(true);
			canvasHeadRight.GetComponentInChildren<RawImage>().texture = propellerHead;
		}

        if (currentHeadLeft == 8){
            left.SetActive(true);
            leftbh.SetActive(true);
            canvasHeadLeft.GetComponentInChildren<RawImage> ().texture = romeHelmet;
        }

        if (currentHeadMiddle == 8){
            canvasHeadMiddle.GetComponentInChildren <RawImage> ().texture = romeHelmet;
            PlayerPrefs.SetString("headsPref", "Roma");
            buyButton("RomaBuyed");
        }

        if (currentHeadRight == 8) {
            right.SetActive(true);
            rightbh.SetActive(true);
            canvasHeadRight.GetComponentInChildren<RawImage>().texture = romeHelmet;
        }

        if (currentHeadLeft == 9){
            left.SetActive(true);
            leftbh.SetActive(true);
            canvasHeadLeft.GetComponentInChildren<RawImage> ().texture = cowboyHat;
        }

        if (currentHeadMiddle == 9){
            canvasHeadMiddle.GetComponentInChildren <RawImage> ().texture = cowboyHat;
            PlayerPrefs.SetString("headsPref", "Cowboy");
            buyButton("CowboyBuyed");
        }

        if (currentHeadRight == 9) {
            right.SetActive(true);
            rightbh.SetActive(true);
            canvasHeadRight.GetComponentInChildren<RawImage>().texture = cowboyHat;
        }

        if (currentHeadLeft == 10){
            left.SetActive(true);
            leftbh.SetActive(true);
            canvasHeadLeft.GetComponentInChildren<RawImage> ().texture = minionHead;
        }

        // Adding a head means a texture field, a new index here, a matching name in Starter, and
        // moving the right-end sentinel (19) up by one.
        if (currentHeadMiddle == 10){
            canvasHeadMiddle.GetComponentInChildren <RawImage> ().texture = minionHead;
            PlayerPrefs.SetString("headsPref", "MinionHead");
            buyButton("MinionHeadBuyed");
        }

        if (currentHeadRight == 10) {
            right.SetActive(true);
            rightbh.SetActive(true);
            canvasHeadRight.GetComponentInChildren<RawImage>().texture = minionHead;
        }

        if (currentHeadLeft == 11){
            left.SetActive(true);
            leftbh.SetActive(true);
            canvasHeadLeft.GetComponentInChildren<RawImage> ().texture = mohawkHead;
        }

        if (currentHeadMiddle == 11){
            canvasHeadMiddle.GetComponentInChildren <RawImage> ().texture = mohawkHead;
            PlayerPrefs.SetString("headsPref", "MohawkHead");
            buyButton("MohawkHeadBuyed");
        }

        if (currentHeadRight == 11) {
            right.SetActive(true);
            rightbh.SetActive(true);
            canvasHeadRight.GetComponentInChildren<RawImage>().texture = mohawkHead;
        }

        if (currentHeadLeft == 12){
            left.SetActive(true);
            leftbh.SetActive(true);
            canvasHeadLeft.GetComponentInChildren<RawImage> ().texture = buboHead;
        }

        if (currentHeadMiddle == 12){
            canvasHeadMiddle.GetComponentInChildren <RawImage> ().texture = buboHead;
            PlayerPrefs.SetString("headsPref", "BuboHead");
            buyButton("BuboHeadBuyed");
        }

        if (currentHeadRight == 12) {
            right.SetActive(true);
            rightbh.SetActive(true);
            canvasHeadRight.GetComponentInChildren<RawImage>().texture = buboHead;
        }

        if (currentHeadLeft == 13){
            left.SetActive(true);
            leftbh.SetActive(true);
            canvasHeadLeft.GetComponentInChildren<RawImage> ().texture = asterixHead;
        }

        if (currentHeadMiddle == 13){
            canvasHeadMiddle.GetComponentInChildren <RawImage> ().texture = asterixHead;
            PlayerPrefs.SetString("headsPref", "AsterixHead");
            buyButton("AsterixHeadBuyed");
        }

        if (currentHeadRight == 13) {
            right.SetActive(true);
            rightbh.SetActive(true);
            canvasHeadRight.GetComponentInChildren<RawImage>().texture = asterixHead;
        }

        if (currentHeadLeft == 14){
            left.SetActive(true);
            leftbh.SetActive(true);
            canvasHeadLeft.GetComponentInChildren<RawImage> ().texture = hedgehogHead;
        }

        if (currentHeadMiddle == 14){
            canvasHeadMiddle.GetComponentInChildren <RawImage> ().texture = hedgehogHead;
            PlayerPrefs.SetString("headsPref", "HedgehogHead");
            buyButton("HedgehogHeadBuyed");
        }

        if (currentHeadRight == 14) {
            right.SetActive(true);
            rightbh.SetActive(true);
            canvasHeadRight.GetComponentInChildren<RawImage>().texture = hedgehogHead;
        }

        if (currentHeadLeft == 15){
            left.SetActive(true);
            leftbh.SetActive(true);
            canvasHeadLeft.GetComponentInChildren<RawImage> ().texture = frogHead;
        }

        if (currentHeadMiddle == 15){
            canvasHeadMiddle.GetComponentInChildren <RawImage> ().texture = frogHead;
            PlayerPrefs.SetString("headsPref", "FrogHead");
            buyButton("FrogHeadBuyed");
        }

        if (currentHeadRight == 15) {
            right.SetActive(true);
            rightbh.SetActive(true);
            canvasHeadRight.GetComponentInChildren<RawImage>().texture = frogHead;
        }

        if (currentHeadLeft == 16){
            left.SetActive(true);
            leftbh.SetActive(true);
            canvasHeadLeft.GetComponentInChildren<RawImage> ().texture = haloHead;
        }

        // The key for this index is HaloBuyed, the same string pushButtonBuy builds from headsPref
        // "Halo".
        if (currentHeadMiddle == 16){
            canvasHeadMiddle.GetComponentInChildren <RawImage> ().texture = haloHead;
            PlayerPrefs.SetString("headsPref", "Halo");
            buyButton("HaloBuyed");
        }

        if (currentHeadRight == 16) {
            right.SetActive(true);
            rightbh.SetActive(true);
            canvasHeadRight.GetComponentInChildren<RawImage>().texture = haloHead;
        }

        if (currentHeadLeft == 17){
            left.SetActive(true);
            leftbh.SetActive(true);
            canvasHeadLeft.GetComponentInChildren<RawImage> ().texture = cardboxHead;
        }

        if (currentHeadMiddle == 17){
            canvasHeadMiddle.GetComponentInChildren <RawImage> ().texture = cardboxHead;
            PlayerPrefs.SetString("headsPref", "Cardbox");
            buyButton("CardboxBuyed");
        }

        if (currentHeadRight == 17) {
            right.SetActive(true);
            rightbh.SetActive(true);
            canvasHeadRight.GetComponentInChildren<RawImage>().texture = cardboxHead;
        }

        if (currentHeadLeft == 18){
            left.SetActive(true);
            leftbh.SetActive(true);
            canvasHeadLeft.GetComponentInChildren<RawImage> ().texture = robinHead;
        }

        if (currentHeadMiddle == 18)
        {
            // Index 18 is the last head, so when it is in the middle the right index is 19 and the
            // right slot was hidden above.
            canvasHeadMiddle.GetComponentInChildren <RawImage> ().texture = robinHead;
            PlayerPrefs.SetString("headsPref", "RobinHead");
            buyButton("RobinHeadBuyed");
        }

        if (currentHeadRight == 18) {
            right.SetActive(true);
            rightbh.SetActive(true);
            canvasHeadRight.GetComponentInChildren<RawImage>().texture = robinHead;
        }

        // Writes the new preview, and any ownership or coin changes made before this redraw, to
        // disk on every redraw.
        PlayerPrefs.Save();

		if (player != null) {
			// SendMessage with default options requires a receiver, so the player object needs a
			// component with a headMethod method or Unity logs an error.
			player.SendMessage ("headMethod");
		}
	}

	/// <summary>
	/// Sets the head buy button from ownership of the item key str. Owned and equal to the
	/// committed head gives orange "OK"; owned but not committed gives yellow "WEAR"; not owned
	/// gives yellow "100".
	/// </summary>
	private void buyButton(string str){

        Debug.Log("String " + str);
        // Logs ownership by rebuilding the key from headsPref. This matches str when called from
        // the redraw or from pushButtonBuy.
        Debug.Log(PlayerPrefs.GetInt("" + PlayerPrefs.GetString("headsPref") + "Buyed"));
		Debug.Log ("headsPref " + PlayerPrefs.GetString ("headsPref"));
		Debug.Log ("headsPrefSaved " + PlayerPrefs.GetString ("headsPrefSaved"));

		if (PlayerPrefs.GetInt (str) == 1) {
            if (PlayerPrefs.GetString("headsPref") == PlayerPrefs.GetString("headsPrefSaved"))
            {

					headButtonToBuy.GetComponent<Renderer> ().material.color = new Color (0xFF / 255f, 0xAE / 255f, 0x00 / 255f); // orange color
					// These labels are the state that pushButtonBuy reads, so "OK", "WEAR" and
					// "100" must be spelled identically in both methods.
					headButtonToBuyText.GetComponent<Text> ().text = "OK";
				
            } else {

				headButtonToBuy.GetComponent<Renderer> ().material.color = new Color (0xF7 / 255f, 0xCF / 255f, 0x4A / 255f); // yellow color
				headButtonToBuyText.GetComponent<Text> ().text = "WEAR";
            }

		} else {
			headButtonToBuy.GetComponent<Renderer> ().material.color = new Color (0xF7 / 255f, 0xCF / 255f, 0x4A / 255f); // yellow color
			// "100" is both the shown price and the marker that pushButtonBuy matches; the amount
			// actually deducted is written separately there.
			headButtonToBuyText.GetComponent<Text>().text = "100";



        }

	}

	/// <summary>
	/// Acts on the current label: "WEAR" commits the previewed head, "100" buys it if at least 100
	/// coins remain, and "OK" does nothing. Buying sets the label to "WEAR" and then calls this
	/// method again, so a purchase also equips the item.
	/// </summary>
	public void pushButtonBuy(){

		if (headButtonToBuyText.GetComponent<Text> ().text == "WEAR") {
            // Copying headsPref into headsPrefSaved makes buyButton see the two as equal and
            // switch the label to "OK", so the "100" check below is false.
            PlayerPrefs.SetString("headsPrefSaved", PlayerPrefs.GetString("headsPref"));
            buyButton("" + PlayerPrefs.GetString("headsPref") + "Buyed");
        }
		if (headButtonToBuyText.GetComponent<Text>().text == "100"){
			
			// Example: with 150 coins a purchase leaves 50. A second purchase then fails this
			// check and starts the fading warning instead.
			if (PlayerPrefs.GetInt ("coins") >= 100) {

                // Builds the same key the redraw passes to buyButton; headsPref "Halo", for
                // instance, gives "HaloBuyed".
                PlayerPrefs.SetInt("" + PlayerPrefs.GetString("headsPref") + "Buyed", 1);
                Debug.Log("" + PlayerPrefs.GetString("headsPref") + "Buyed");
                headButtonToBuy.GetComponent<Renderer>().material.color = new Color(0xFF / 255f, 0xAE / 255f, 0x00 / 255f); // orange color
				headButtonToBuyText.GetComponent<Text>().text = "WEAR"; 
	
				int i = PlayerPrefs.GetInt ("coins");
				i -= 100;
				// PlayerPrefs.Save is not called here; the new balance reaches disk on the next
				// redraw's Save.
				PlayerPrefs.SetInt ("coins", i);
				coinsText.text = (PlayerPrefs.GetInt ("coins")).ToString();

				// Recurses exactly once more. The label is now "WEAR", so the nested call commits
				// the head, its buyButton turns the label into "OK", and neither branch fires
				// again.
				pushButtonBuy();
			} else {
				// Starting another fade while one is running resets alpha to 1, and both loops
				// then subtract on each step.
				StartCoroutine (notEnough ());
			}
		}
	}



    // changeTexture for faces
    private void changeTexturesFaces()
    {
        // leftbh == pic in shop
        // left == wearing pic

        // left == -1 - hide left
        if (currentFaceLeft == -1)
        {
            // Faces end at index 10, so the sentinels for the hidden end slots are -1 and 11.
            leftFace.SetActive(false);
            leftbhFace.SetActive(false);
        }

        // right == 11 - hide right
        if (currentFaceRight == 11)
        {
            rightFace.SetActive(false);
            rightbhFace.SetActive(false);
        }

        // Situation == 0
        if (currentFaceLeft == 0)
        {
            leftFace.SetActive(true);
            leftbhFace.SetActive(true);
            canvasFaceLeft.GetComponentInChildren<RawImage>().texture = noneFace;
        }

        if (currentFaceMiddle == 0)
        {
            canvasFaceMiddle.GetComponentInChildren <RawImage> ().texture = noneFace;
            // facePref is written before buyButtonFace for the same comparison reason as heads;
            // index 0 reuses the shared noneBuyed key.
            PlayerPrefs.SetString("facePref", "none");
            buyButtonFace("noneBuyed");
        }


        // Situation == 1
        if (currentFaceLeft == 1) {
            leftFace.SetActive(true);
            leftbhFace.SetActive(true);

			// Index 1 stores the name Sunglasses while its texture field is glasses; keep both in
			// step with Starter's face mapping.
			canvasFaceLeft.GetComponentInChildren<RawImage>().texture = glasses;
        }

        if (currentFaceMiddle == 1)
        {
            canvasFaceMiddle.GetComponentInChildren <RawImage> ().texture = glasses;
            PlayerPrefs.SetString("facePref", "Sunglasses");
            buyButtonFace("SunglassesBuyed");
        }

        if (currentFaceRight == 1) {
            rightFace.SetActive(true);
            rightbhFace.SetActive(true);
            canvasFaceRight.GetComponentInChildren<RawImage>().texture = glasses;
        }

        if (currentFaceLeft == 2) {
            leftFace.SetActive(true);
            leftbhFace.SetActive(true);
            canvasFaceLeft.GetComponentInChildren<RawImage>().texture = mustache;
        }

        if (currentFaceMiddle == 2) {
            canvasFaceMiddle.GetComponentInChildren<RawImage>().texture = mustache;
            PlayerPrefs.SetString("facePref", "Mustache");
            // Example: browsing from a committed Sunglasses to an unbought Mustache reads
            // MustacheBuyed as 0, so the face label becomes "100".
            buyButtonFace("MustacheBuyed");
        }

        if (currentFaceRight == 2) {
            rightFace.SetActive(true);
            rightbhFace.SetActive(true);
            canvasFaceRight.GetComponentInChildren<RawImage>().texture = mustache;
        }

        if (currentFaceLeft == 3) {
            leftFace.SetActive(true);
            leftbhFace.SetActive(true);
            canvasFaceLeft.GetComponentInChildren<RawImage>().texture = beard;
        }

        if (currentFaceMiddle == 3) {
            canvasFaceMiddle.GetComponentInChildren<RawImage>().texture = beard;
            PlayerPrefs.SetString("facePref", "Beard");
            buyButtonFace("BeardBuyed");
        }

        if (currentFaceRight == 3) {
            rightFace.SetActive(true);
            rightbhFace.SetActive(true);
            canvasFaceRight.GetComponentInChildren<RawImage>().texture = beard;
        }

        if (currentFaceLeft == 4) {
            leftFace.SetActive(true);
            leftbhFace.SetActive(true);
            canvasFaceLeft.GetComponentInChildren<RawImage>().texture = goggles;
        }

        if (currentFaceMiddle == 4) {
            canvasFaceMiddle.GetComponentInChildren<RawImage>().texture = goggles;
            PlayerPrefs.SetString("facePref", "Goggles");
            buyButtonFace("GogglesBuyed");
        }

        if (currentFaceRight == 4) {
            rightFace.SetActive(true);
            rightbhFace.SetActive(true);
            canvasFaceRight.GetComponentInChildren<RawImage>().texture = goggles;
        }

        if (currentFaceLeft == 5) {
            leftFace.SetActive(true);
            leftbhFace.SetActive(true);
            canvasFaceLeft.GetComponentInChildren<RawImage>().texture = beardAsterix;
        }

        if (currentFaceMiddle == 5) {
            canvasFaceMiddle.GetComponentInChildren<RawImage>().texture = beardAsterix;
            PlayerPrefs.SetString("facePref", "BeardAsterix");
            buyButtonFace("BeardAsterixBuyed");
        }

        if (currentFaceRight == 5) {
            rightFace.SetActive(true);
            rightbhFace.SetActive(true);
            canvasFaceRight.GetComponentInChildren<RawImage>().texture = beardAsterix;
        }

        if (currentFaceLeft == 6) {
            leftFace.SetActive(true);
            leftbhFace.SetActive(true);
            canvasFaceLeft.GetComponentInChildren<RawImage>().texture = starGlasses;
        }

        if (currentFaceMiddle == 6) {
            canvasFaceMiddle.GetComponentInChildren<RawImage>().texture = starGlasses;
            PlayerPrefs.SetString("facePref", "StarGlasses");
            buyButtonFace("StarGlassesBuyed");
        }

        if (currentFaceRight == 6) {
            rightFace.SetActive(true);
            rightbhFace.SetActive(true);
            canvasFaceRight.GetComponentInChildren<RawImage>().texture = starGlasses;
        }

        if (currentFaceLeft == 7) {
            leftFace.SetActive(true);
            leftbhFace.SetActive(true);
            canvasFaceLeft.GetComponentInChildren<RawImage>().texture = triangleBeard;
        }

        if (currentFaceMiddle == 7) {
            canvasFaceMiddle.GetComponentInChildren<RawImage>().texture = triangleBeard;
            PlayerPrefs.SetString("facePref", "TriangleBeard");
            buyButtonFace("TriangleBeardBuyed");
        }

        if (currentFaceRight == 7) {
            rightFace.SetActive(true);
            rightbhFace.SetActive(true);
            canvasFaceRight.GetComponentInChildren<RawImage>().texture = triangleBeard;
        }

        if (currentFaceLeft == 8) {
            leftFace.SetActive(true);
            leftbhFace.SetActive(true);
            canvasFaceLeft.GetComponentInChildren<RawImage>().texture = ciga;
        }

        if (currentFaceMiddle == 8) {
            canvasFaceMiddle.GetComponentInChildren<RawImage>().texture = ciga;
            PlayerPrefs.SetString("facePref", "Ciga");
            buyButtonFace("CigaBuyed");
        }

        if (currentFaceRight == 8) {
            rightFace.SetActive(true);
            rightbhFace.SetActive(true);
            canvasFaceRight.GetComponentInChildren<RawImage>().texture = ciga;
        }

        if (currentFaceLeft == 9) {
            leftFace.SetActive(true);
            leftbhFace.SetActive(true);
            canvasFaceLeft.GetComponentInChildren<RawImage>().texture = leps;
        }

        if (currentFaceMiddle == 9) {
            canvasFaceMiddle.GetComponentInChildren<RawImage>().texture = leps;
            PlayerPrefs.SetString("facePref", "Leps");
            buyButtonFace("LepsBuyed");
        }

        if (currentFaceRight == 9) {
            rightFace.SetActive(true);
            rightbhFace.SetActive(true);
            canvasFaceRight.GetComponentInChildren<RawImage>().texture = leps;
        }

        if (currentFaceLeft == 10) {
            leftFace.SetActive(true);
            leftbhFace.SetActive(true);
            canvasFaceLeft.GetComponentInChildren<RawImage>().texture = dddglassesTex;
        }

        if (currentFaceMiddle == 10) {
            canvasFaceMiddle.GetComponentInChildren<RawImage>().texture = dddglassesTex;
            // Dddglass is the last face (10), so with it in the middle the right index is 11 and
            // that slot was hidden above.
            PlayerPrefs.SetString("facePref", "Dddglass");
            buyButtonFace("DddglassBuyed");
        }

        if (currentFaceRight == 10) {
            rightFace.SetActive(true);
            rightbhFace.SetActive(true);
            canvasFaceRight.GetComponentInChildren<RawImage>().texture = dddglassesTex;
        }


        // Saves the new face preview on every redraw, as the head redraw does.
        PlayerPrefs.Save();

		if (player != null) {
            // The player object needs a faceMethod receiver, because SendMessage with default
            // options logs an error when none exists.
            player.SendMessage ("faceMethod");
		}
	}

    /// <summary>
    /// Mirror of buyButton for faces. It compares facePref with facePrefSaved and writes the face
    /// button's colour and label.
    /// </summary>
    private void buyButtonFace(string str){

        Debug.Log("String " + str);
        Debug.Log(PlayerPrefs.GetInt("" + PlayerPrefs.GetString("facePref") + "Buyed"));
        Debug.Log("facePref " + PlayerPrefs.GetString("facePref"));
        Debug.Log("facePrefSaved " + PlayerPrefs.GetString("facePrefSaved"));

        if (PlayerPrefs.GetInt(str) == 1) {
            if (PlayerPrefs.GetString("facePref") == PlayerPrefs.GetString("facePrefSaved"))
            {
                faceButtonToBuy.GetComponent<Renderer>().material.color = new Color(0xFF / 255f, 0xAE / 255f, 0x00 / 255f); // orange color
                faceButtonToBuyText.GetComponent<Text>().text = "OK";

            } else {

                faceButtonToBuy.GetComponent<Renderer>().material.color = new Color(0xF7 / 255f, 0xCF / 255f, 0x4A / 255f); // yellow color
                faceButtonToBuyText.GetComponent<Text>().text = "WEAR";
            }

        } else {
            faceButtonToBuy.GetComponent<Renderer>().material.color = new Color(0xF7 / 255f, 0xCF / 255f, 0x4A / 255f); // yellow color
            faceButtonToBuyText.GetComponent<Text>().text = "100";



        }

    }

    /// <summary>
    /// Mirror of pushButtonBuy for faces. It draws on the same shared coins balance, and a purchase
    /// likewise ends with the item committed and the label "OK".
    /// </summary>
    public void pushButtonBuyFace(){

        if (faceButtonToBuyText.GetComponent<Text>().text == "WEAR") {
            PlayerPrefs.SetString("facePrefSaved", PlayerPrefs.GetString("facePref"));
            buyButtonFace("" + PlayerPrefs.GetString("facePref") + "Buyed");
        }
        if (faceButtonToBuyText.GetComponent<Text>().text == "100"){

            if (PlayerPrefs.GetInt("coins") >= 100) {

                // Builds the same key the face redraw passes in; facePref "Leps", for instance,
                // gives "LepsBuyed".
                PlayerPrefs.SetInt("" + PlayerPrefs.GetString("facePref") + "Buyed", 1);
                Debug.Log("" + PlayerPrefs.GetString("facePref") + "Buyed");
                faceButtonToBuy.GetComponent<Renderer>().material.color = new Color(0xFF / 255f, 0xAE / 255f, 0x00 / 255f); // orange color
                faceButtonToBuyText.GetComponent<Text>().text = "WEAR"; 

                int i = PlayerPrefs.GetInt("coins");
                i -= 100;
                PlayerPrefs.SetInt("coins", i);
                coinsText.text = (PlayerPrefs.GetInt("coins")).ToString();

                // The nested call sees "WEAR", commits facePrefSaved and leaves the label "OK".
                pushButtonBuyFace();
            } else {
                StartCoroutine (notEnough ());
            }
        }
    }


    // changeTexture for Body
    private void changeTexturesBody()
    {
        // leftbh == pic in shop
        // left == wearing pic

        Debug.Log(currentBodyLeft);
        Debug.Log(currentBodyMiddle);
        Debug.Log(currentBodyRight);

        // left == -1 - hide left
        if (currentBodyLeft == -1)
        {
            // With bodyPref "none" the indices are -1, 0, 1. This hides the left slot, and the
            // branch for right index 1 shows Fall on the right.
            leftBody.SetActive(false);
            leftbhBody.SetActive(false);
        }

        // right == 10 - hide right
        if (currentBodyRight == 10)
        {
            // Bodies end at index 9, so 10 is the right-side sentinel.
            rightBody.SetActive(false);
            rightbhBody.SetActive(false);
        }

        // situation == 0
        if (currentBodyLeft == 0)
        {
            leftBody.SetActive(true);
            leftbhBody.SetActive(true);
            canvasBodyLeft.GetComponentInChildren<RawImage>().texture = noneBody;
        }

        if (currentBodyMiddle == 0)
        {
            canvasBodyMiddle.GetComponentInChildren <RawImage> ().texture = noneBody;
            // The empty body item also reuses the shared noneBuyed key seeded on first launch.
            PlayerPrefs.SetString("bodyPref", "none");
            buyButtonBody("noneBuyed");
        }

        if (currentBodyLeft == 1) {
            leftBody.SetActive(true);
            leftbhBody.SetActive(true);
            canvasBodyLeft.GetComponentInChildren<RawImage>().texture = fall;
        }

        if (currentBodyMiddle == 1)
        {
            canvasBodyMiddle.GetComponentInChildren <RawImage> ().texture = fall;
            PlayerPrefs.SetString("bodyPref", "Fall");
            buyButtonBody("FallBuyed");
        }

        if (currentBodyRight == 1) {
            canvasBodyRight.GetComponentInChildren<RawImage>().texture = fall;
            rightBody.SetActive(true);
            rightbhBody.SetActive(true);
        }

        if (currentBodyLeft == 2){
            leftBody.SetActive(true);
            leftbhBody.SetActive(true);
            canvasBodyLeft.GetComponentInChildren <RawImage> ().texture = rambo;
        }

        if (currentBodyMiddle == 2){
            canvasBodyMiddle.GetComponentInChildren <RawImage> ().texture = rambo;
            PlayerPrefs.SetString("bodyPref", "Rambo");
            buyButtonBody("RamboBuyed");
        }

        if (currentBodyRight == 2) {
            rightBody.SetActive(true);
            rightbhBody.SetActive(true);
            canvasBodyRight.GetComponentInChildren<RawImage>().texture = rambo;
        }

        if (currentBodyLeft == 3) {
            leftBody.SetActive(true);
            leftbhBody.SetActive(true);
            canvasBodyLeft.GetComponentInChildren<RawImage>().texture = miniKey;
        }

        if (currentBodyMiddle == 3) {
            canvasBodyMiddle.GetComponentInChildren<RawImage>().texture = miniKey;
            PlayerPrefs.SetString("bodyPref", "MiniKey");
            buyButtonBody("MiniKeyBuyed");
        }

        if (currentBodyRight == 3) {
            rightBody.SetActive(true);
            rightbhBody.SetActive(true);
            canvasBodyRight.GetComponentInChildren<RawImage>().texture = miniKey;
        }

        if (currentBodyLeft == 4) {
            leftBody.SetActive(true);
            leftbhBody.SetActive(true);
            canvasBodyLeft.GetComponentInChildren<RawImage>().texture = wings;
        }

        if (currentBodyMiddle == 4) {
            canvasBodyMiddle.GetComponentInChildren<RawImage>().texture = wings;
            PlayerPrefs.SetString("bodyPref", "Wings");
            buyButtonBody("WingsBuyed");
        }

        if (currentBodyRight == 4) {
            rightBody.SetActive(true);
            rightbhBody.SetActive(true);
            canvasBodyRight.GetComponentInChildren<RawImage>().texture = wings;
        }

        if (currentBodyLeft == 5) {
            leftBody.SetActive(true);
            leftbhBody.SetActive(true);
            canvasBodyLeft.GetComponentInChildren<RawImage>().texture = redwings;
        }

        if (currentBodyMiddle == 5) {
            canvasBodyMiddle.GetComponentInChildren<RawImage>().texture = redwings;
            // The stored name here is WingsRed while the texture field is redwings; this string
            // must match Starter's body mapping to restore index 5.
            PlayerPrefs.SetString("bodyPref", "WingsRed");
            buyButtonBody("WingsRedBuyed");
        }

        if (currentBodyRight == 5) {
            rightBody.SetActive(true);
            rightbhBody.SetActive(true);
            canvasBodyRight.GetComponentInChildren<RawImage>().texture = redwings;
        }

        if (currentBodyLeft == 6) {
            leftBody.SetActive(true);
            leftbhBody.SetActive(true);
            canvasBodyLeft.GetComponentInChildren<RawImage>().texture = blackTex;
        }

        if (currentBodyMiddle == 6) {
            canvasBodyMiddle.GetComponentInChildren<RawImage>().texture = blackTex;
            PlayerPrefs.SetString("bodyPref", "Black");
            buyButtonBody("BlackBuyed");
        }

        if (currentBodyRight == 6) {
            rightBody.SetActive(true);
            rightbhBody.SetActive(true);
            canvasBodyRight.GetComponentInChildren<RawImage>().texture = blackTex;
        }

        if (currentBodyLeft == 7) {
            leftBody.SetActive(true);
            leftbhBody.SetActive(true);
            canvasBodyLeft.GetComponentInChildren<RawImage>().texture = blueTex;
        }

        if (currentBodyMiddle == 7) {
            canvasBodyMiddle.GetComponentInChildren<RawImage>().texture = blueTex;
            PlayerPrefs.SetString("bodyPref", "Blue");
            buyButtonBody("BlueBuyed");
        }

        if (currentBodyRight == 7) {
            rightBody.SetActive(true);
            rightbhBody.SetActive(true);
            canvasBodyRight.GetComponentInChildren<RawImage>().texture = blueTex;
        }

        if (currentBodyLeft == 8) {
            leftBody.SetActive(true);
            leftbhBody.SetActive(true);
            canvasBodyLeft.GetComponentInChildren<RawImage>().texture = maracasTex;
        }

        if (currentBodyMiddle == 8) {
            canvasBodyMiddle.GetComponentInChildren<RawImage>().texture = maracasTex;
            PlayerPrefs.SetString("bodyPref", "Maracas");
            buyButtonBody("MaracasBuyed");
        }

        if (currentBodyRight == 8) {
            rightBody.SetActive(true);
            rightbhBody.SetActive(true);
            canvasBodyRight.GetComponentInChildren<RawImage>().texture = maracasTex;
        }

        if (currentBodyLeft == 9) {
            leftBody.SetActive(true);
            leftbhBody.SetActive(true);
            canvasBodyLeft.GetComponentInChildren<RawImage>().texture = shswTex;
        }

        if (currentBodyMiddle == 9) {
            canvasBodyMiddle.GetComponentInChildren<RawImage>().texture = shswTex;
            // ShSw is the last body (9), so with it in the middle the right index is 10 and that
            // slot was hidden above.
            PlayerPrefs.SetString("bodyPref", "ShSw");
            buyButtonBody("ShSwBuyed");
        }

        if (currentBodyRight == 9) {
            rightBody.SetActive(true);
            rightbhBody.SetActive(true);
            canvasBodyRight.GetComponentInChildren<RawImage>().texture = shswTex;
        }

        // Saves the new body preview on every redraw, as the other two redraws do.
        PlayerPrefs.Save();

        if (player != null) {
            // The player object needs a bodyMethod receiver, because SendMessage with default
            // options logs an error when none exists.
            player.SendMessage("bodyMethod");
        }
    }

    /// <summary>
    /// Mirror of buyButton for bodies. It compares bodyPref with bodyPrefSaved and writes the body
    /// button's colour and label.
    /// </summary>
    private void buyButtonBody(string str){

        Debug.Log("String " + str);
        Debug.Log(PlayerPrefs.GetInt("" + PlayerPrefs.GetString("bodyPref") + "Buyed"));
        Debug.Log("bodyPref " + PlayerPrefs.GetString("bodyPref"));
        Debug.Log("bodyPrefSaved " + PlayerPrefs.GetString("bodyPrefSaved"));

        if (PlayerPrefs.GetInt(str) == 1) {
            if (PlayerPrefs.GetString("bodyPref") == PlayerPrefs.GetString("bodyPrefSaved")){

                bodyButtonToBuy.GetComponent<Renderer>().material.color = new Color(0xFF / 255f, 0xAE / 255f, 0x00 / 255f); // orange color
                bodyButtonToBuyText.GetComponent<Text>().text = "OK";

            } else {

                bodyButtonToBuy.GetComponent<Renderer>().material.color = new Color(0xF7 / 255f, 0xCF / 255f, 0x4A / 255f); // yellow color
                bodyButtonToBuyText.GetComponent<Text>().text = "WEAR";
            }

        } else {
            bodyButtonToBuy.GetComponent<Renderer>().material.color = new Color(0xF7 / 255f, 0xCF / 255f, 0x4A / 255f); // yellow color
            bodyButtonToBuyText.GetComponent<Text>().text = "100";



        }

    }

    /// <summary>
    /// Mirror of pushButtonBuy for bodies: "WEAR" commits bodyPref, and "100" buys and then equips
    /// through one nested call.
    /// </summary>
    public void pushButtonBuyBody(){

        if (bodyButtonToBuyText.GetComponent<Text>().text == "WEAR") {
            PlayerPrefs.SetString("bodyPrefSaved", PlayerPrefs.GetString("bodyPref"));
            buyButtonBody("" + PlayerPrefs.GetString("bodyPref") + "Buyed");
        }
        if (bodyButtonToBuyText.GetComponent<Text>().text == "100"){

            if (PlayerPrefs.GetInt("coins") >= 100) {

                // Builds the same key the body redraw passes in; bodyPref "Maracas", for instance,
                // gives "MaracasBuyed".
                PlayerPrefs.SetInt("" + PlayerPrefs.GetString("bodyPref") + "Buyed", 1);
                Debug.Log("" + PlayerPrefs.GetString("bodyPref") + "Buyed");
                bodyButtonToBuy.GetComponent<Renderer>().material.color = new Color(0xFF / 255f, 0xAE / 255f, 0x00 / 255f); // orange color
                bodyButtonToBuyText.GetComponent<Text>().text = "WEAR"; 

                int i = PlayerPrefs.GetInt("coins");
                i -= 100;
                // The one coins key funds all three categories, so a body purchase lowers the
                // balance that a head or face purchase checks.
                PlayerPrefs.SetInt("coins", i);
                coinsText.text = (PlayerPrefs.GetInt("coins")).ToString();

                pushButtonBuyBody();
            } else {
                StartCoroutine (notEnough ());
            }
        }
    }


    /// <summary>
    /// Flashes the warning text. It sets the text to opaque red, then every 0.02 s lowers alpha by
    /// about 0.039 until it is zero or below, which takes 26 steps (at least about half a second of
    /// scaled time), and finally waits 0.1 s before ending.
    /// </summary>
    IEnumerator notEnough() {
		Debug.Log ("Start Not Enough");

		notEnoughText.GetComponent<Text>().color = new Color (0xFF / 255f, 0x00 / 255f, 0x00 / 255f, 1); // red color

		while (notEnoughText.GetComponent<Text>().color.a > 0) {
			Debug.Log ("Start While");

			// Each step rebuilds the colour from the current alpha. After 25 steps alpha is about
			// 0.02, and the 26th step takes it to about -0.02, which ends the loop.
			notEnoughText.GetComponent<Text>().color = new Color (0xFF / 255f, 0x00 / 255f, 0x00 / 255f, notEnoughText.GetComponent<Text>().color.a - 0.03921568627450980392156862745098f);

			yield return new WaitForSeconds (0.02f);
		}

		yield return new WaitForSeconds (0.1f);

	}


	// for heads
	public void changeItemLeft(){

		// Shifts all three indices together to keep them one apart, then redraws, which also
		// rewrites headsPref and the buy button for the new middle. Example: from middle 1
		// (AndroHead) the indices become -1, 0, 1, hiding the left slot and showing the empty head
		// in the middle.
		currentHeadLeft--;
		currentHeadMiddle--;
		currentHeadRight--;

		changeTextures ();
    }

    /// <summary>
    /// Mirror of changeItemLeft. From middle 17 (Cardbox) the indices become 17, 18, 19, showing
    /// RobinHead in the middle and hiding the right slot.
    /// </summary>
    public void changeItemRight(){

		currentHeadLeft++;
		currentHeadMiddle++;
		currentHeadRight++;

		changeTextures ();

	}

    // for faces
    public void changeItemLeftFace()
    {

        // Example: from middle 2 (Mustache) the face indices become 0, 1, 2, and Sunglasses
        // becomes the previewed face written to facePref.
        currentFaceLeft--;
        currentFaceMiddle--;
        currentFaceRight --;

        changeTexturesFaces();
    }

    /// <summary>
    /// From middle 9 (Leps) the face indices become 9, 10, 11: Dddglass becomes the preview and the
    /// right face slot hides.
    /// </summary>
    public void changeItemRightFace()
    {

        currentFaceLeft++;
        currentFaceMiddle++;
        currentFaceRight ++;

        changeTexturesFaces();

    }

    // for body
    public void changeItemLeftBody(){

        // From middle 1 (Fall) the body indices become -1, 0, 1, hiding the left body slot and
        // previewing the empty body item.
        currentBodyLeft--;
        currentBodyMiddle--;
        currentBodyRight--;

        changeTexturesBody();
    }

    /// <summary>
    /// From middle 8 (Maracas) the body indices become 8, 9, 10: ShSw becomes the preview and the
    /// right body slot hides.
    /// </summary>
    public void changeItemRightBody(){

        currentBodyLeft++;
        currentBodyMiddle++;
        currentBodyRight++;

        changeTexturesBody();

    }
}
