/*
 * Configures one grid tile from a string type code and tracks the tile's four neighbours. retype
 * reads cubeType and, for the matching code, sets the spiked, traped, untrapped and teleport
 * flags. It also shows or hides the tile's own mesh, turns off the child models that code does not
 * use, and may spawn a star or teleporter from prefabs held by the leveControllerLevels component
 * on the scene object named enemyController. Teleporter codes come in pairs that find each other
 * by object name, so the first tile of each pair must be retyped before its partner.
 * blankRelationRemover is a coroutine that later drops neighbour references to inactive tiles.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

/// <summary>
/// Each tile carries its own copy of this state; other tiles reach it through
/// GetComponent&lt;nearestCubes&gt;, as the teleporter pairing in retype does.
/// </summary>
public class nearestCubes : MonoBehaviour
{
		public int level;
		/// <summary>
		/// Compared as an exact string in retype: "0" through "26" are handled, "0" changes
		/// nothing, and any other text, such as "01", matches no branch.
		/// </summary>
		public string cubeType;
		/// <summary>
		/// Set true by codes "9" through "14", which place a teleporter; retype never sets it back
		/// to false.
		/// </summary>
		public bool teleport;
		/// <summary>
		/// Every branch but "0" writes this; it is true only for codes "4", "8", "15", "16", "19",
		/// "21" and "24".
		/// </summary>
		public bool spiked;
		public bool spikeded;
		/// <summary>
		/// True for codes "20" to "23"; code "24" is the only branch that sets it false, and the
		/// other codes leave it as it was.
		/// </summary>
		public bool traped;
		public bool trapeded;
		/// <summary>
		/// Set true only by codes "25" and "26".
		/// </summary>
		public bool untrapped;
		/// <summary>
		/// Refilled at the end of every retype call with the active objects tagged XCube at that
		/// moment. Each tile tags itself during its own retype, so a tile retyped early can miss
		/// XCube tiles retyped after it.
		/// </summary>
		public GameObject[] untrapObj;
		/// <summary>
		/// Neighbour tiles; blankRelationRemover sets any whose object is inactive to null, so code
		/// reading them after that has to accept null.
		/// </summary>
		public GameObject top;
		public GameObject bottom;
		public GameObject right;
		public GameObject left;
		/// <summary>
		/// Not read by any script; neighbours are held as top, bottom, right and left.
		/// </summary>
		public bool pressed;
		/// <summary>
		/// Written once in Start from transform.position; nothing in this class refreshes it if the
		/// tile moves.
		/// </summary>
		public Vector3  pos;
		/// <summary>
		/// For codes "25" and "26" this must be set and carry a UI Text component, whose text
		/// retype overwrites.
		/// </summary>
		public GameObject textObject;
		/// <summary>
		/// retype does not read these four fields; it looks up children named Spikes, SpikesLow,
		/// Teleporter and TeleporterLow directly with FindChild.
		/// </summary>
		public GameObject spikes;
		public GameObject spikesLow;
		public GameObject teleporter;
		public GameObject teleporterLow;
		/// <summary>
		/// Fetched again from leveControllerLevels on each retype call that needs one, so a prefab
		/// swapped on the controller between calls is picked up.
		/// </summary>
		GameObject starPrefab;
		GameObject starTwoPrefab;
		GameObject tpPrefab;
		/// <summary>
		/// Partner teleporter tile, set on both tiles of a pair: the second tile finds the first by
		/// name, stores it here, then writes itself into the first tile's tpExit.
		/// </summary>
		public GameObject tpExit;
		Transform starTwo;

		void Start ()
		{
				pos = transform.position;
				// Both scene-name checks only write log lines; no state depends on them.
				if (Application.loadedLevelName != "Survive") {
						Debug.Log ("YES1");
						if (Application.loadedLevelName != "NewLevel10") {
								Debug.Log ("YES2");
						}
				}
		}

		/// <summary>
		/// Branches are separate ifs, but cubeType holds one value, so at most one runs, and
		/// untrapObj is refreshed afterwards in every case. Each child a branch names must exist,
		/// or FindChild returns null and the call throws. Calling it again spawns another star or
		/// teleporter each time.
		/// </summary>
		public void retype ()
		{
				Debug.Log ("retype" + this.gameObject.name);
				// Code "0" leaves the tile as it is, apart from the untrapObj refresh at the end.
				if (cubeType == "0") {
				}
				// Codes "1" and "2" both rename the tile to q1 and turn off every child model; "1"
				// also hides the tile's mesh, while "2" leaves it showing.
				if (cubeType == "1") {
						Debug.Log ("Type1" + this.gameObject.name);
						this.gameObject.name = "q1";
						spiked = false;
						this.gameObject.GetComponent<MeshRenderer> ().enabled = false;
						this.gameObject.transform.FindChild ("SpikesLow").gameObject.SetActive (false);
						this.gameObject.transform.FindChild ("Spikes").gameObject.SetActive (false);
						this.gameObject.transform.FindChild ("TeleporterLow").gameObject.SetActive (false);
						this.gameObject.transform.FindChild ("Teleporter").gameObject.SetActive (false);
				}
				if (cubeType == "2") {
						Debug.Log ("Type2" + this.gameObject.name);
						this.gameObject.name = "q1";
						spiked = false;
						this.gameObject.transform.FindChild ("SpikesLow").gameObject.SetActive (false);
						this.gameObject.transform.FindChild ("Spikes").gameObject.SetActive (false);
						this.gameObject.transform.FindChild ("TeleporterLow").gameObject.SetActive (false);
						this.gameObject.transform.FindChild ("Teleporter").gameObject.SetActive (false);
				}
				// Star codes ask the enemyController object's leveControllerLevels for the prefab,
				// so that object must exist and be active when retype runs. The star is parented
				// to the tile so it moves and deactivates with it. Across star codes, a star over
				// a hidden mesh sits 1.5 units up and one over a shown mesh sits 1.7 up, or 2 for
				// this code.
				if (cubeType == "3") {
						
						starPrefab = GameObject.Find ("enemyController").GetComponent<leveControllerLevels> ().starPrefab;
						GameObject instantiatedProjectile = Instantiate (starPrefab, new Vector3 (this.gameObject.transform.position.x, this.gameObject.transform.position.y + 2, this.gameObject.transform.position.z), this.gameObject.transform.rotation) as GameObject;
						instantiatedProjectile.gameObject.transform.parent = this.gameObject.transform;
						spiked = false;
						this.gameObject.transform.FindChild ("SpikesLow").gameObject.SetActive (false);
						this.gameObject.transform.FindChild ("Spikes").gameObject.SetActive (false);
						this.gameObject.transform.FindChild ("TeleporterLow").gameObject.SetActive (false);
						this.gameObject.transform.FindChild ("Teleporter").gameObject.SetActive (false);
				}
				// Spiked codes keep one spike model: where the mesh stays visible ("4", "19",
				// "24") the Spikes child remains, and where the mesh is hidden ("8", "15", "16",
				// "21") SpikesLow remains.
				if (cubeType == "4") {
						spiked = true;
						this.gameObject.transform.FindChild ("SpikesLow").gameObject.SetActive (false);
						this.gameObject.transform.FindChild ("TeleporterLow").gameObject.SetActive (false);
						this.gameObject.transform.FindChild ("Teleporter").gameObject.SetActive (false);
				}
				// Code "5" turns off all four child models and leaves the mesh showing; "7" below
				// does the same but hides the mesh.
				if (cubeType == "5") {
						spiked = false;
						this.gameObject.transform.FindChild ("SpikesLow").gameObject.SetActive (false);
						this.gameObject.transform.FindChild ("Spikes").gameObject.SetActive (false);
						this.gameObject.transform.FindChild ("TeleporterLow").gameObject.SetActive (false);
						this.gameObject.transform.FindChild ("Teleporter").gameObject.SetActive (false);
				}
				// Same as code "3" except that the mesh is hidden and the star sits at 1.5 instead
				// of 2.
				if (cubeType == "6") {
						starPrefab = GameObject.Find ("enemyController").GetComponent<leveControllerLevels> ().starPrefab;
						GameObject instantiatedProjectile = Instantiate (starPrefab, new Vector3 (this.gameObject.transform.position.x, this.gameObject.transform.position.y + 1.5f, this.gameObject.transform.position.z), this.gameObject.transform.rotation) as GameObject;
						instantiatedProjectile.gameObject.transform.parent = this.gameObject.transform;
						spiked = false;
						this.gameObject.GetComponent<MeshRenderer> ().enabled = false;
						this.gameObject.transform.FindChild ("SpikesLow").gameObject.SetActive (false);
						this.gameObject.transform.FindChild ("Spikes").gameObject.SetActive (false);
						this.gameObject.transform.FindChild ("TeleporterLow").gameObject.SetActive (false);
						this.gameObject.transform.FindChild ("Teleporter").gameObject.SetActive (false);
				}
				if (cubeType == "7") {
						spiked = false;
						this.gameObject.GetComponent<MeshRenderer> ().enabled = false;
						this.gameObject.transform.FindChild ("SpikesLow").gameObject.SetActive (false);
						this.gameObject.transform.FindChild ("Spikes").gameObject.SetActive (false);
						this.gameObject.transform.FindChild ("TeleporterLow").gameObject.SetActive (false);
						this.gameObject.transform.FindChild ("Teleporter").gameObject.SetActive (false);
				}
				if (cubeType == "8") {
						spiked = true;
						this.gameObject.GetComponent<MeshRenderer> ().enabled = false;
						this.gameObject.transform.FindChild ("Spikes").gameObject.SetActive (false);
						this.gameObject.transform.FindChild ("TeleporterLow").gameObject.SetActive (false);
						this.gameObject.transform.FindChild ("Teleporter").gameObject.SetActive (false);
				}
				// Codes "9" to "14" form three teleporter pairs; every one hides the mesh and
				// keeps only TeleporterLow. The first tile of each pair renames itself firstTp,
				// secondTp or thirdTp so its partner can find it with GameObject.Find. The spawned
				// teleporter is not parented to the tile.
				if (cubeType == "9") {
						tpPrefab = GameObject.Find ("enemyController").GetComponent<leveControllerLevels> ().tpPrefab;
						Transform instantiatedProjectile = Instantiate (tpPrefab, new Vector3 (this.gameObject.transform.position.x, this.gameObject.transform.position.y + 1.5f, this.gameObject.transform.position.z), this.gameObject.transform.rotation) as Transform;
						teleport = true;
						spiked = false;
						this.gameObject.GetComponent<MeshRenderer> ().enabled = false;
						this.gameObject.transform.FindChild ("SpikesLow").gameObject.SetActive (false);
						this.gameObject.transform.FindChild ("Spikes").gameObject.SetActive (false);
						this.gameObject.transform.FindChild ("Teleporter").gameObject.SetActive (false);
						// If two tiles use code "9", both get this name and GameObject.Find in
						// code "10" returns just one of them, so the other never receives a
						// tpExit.
						this.gameObject.name = "firstTp";
				}
				if (cubeType == "10") {
						tpPrefab = GameObject.Find ("enemyController").GetComponent<leveControllerLevels> ().tpPrefab;
						Transform instantiatedProjectile = Instantiate (tpPrefab, new Vector3 (this.gameObject.transform.position.x, this.gameObject.transform.position.y + 1.5f, this.gameObject.transform.position.z), this.gameObject.transform.rotation) as Transform;
						teleport = true;
						spiked = false;
						this.gameObject.GetComponent<MeshRenderer> ().enabled = false;
						this.gameObject.transform.FindChild ("SpikesLow").gameObject.SetActive (false);
						this.gameObject.transform.FindChild ("Spikes").gameObject.SetActive (false);
						this.gameObject.transform.FindChild ("Teleporter").gameObject.SetActive (false);
						// GameObject.Find sees only active objects, so the "9" tile must be active
						// and already retyped; otherwise tpExit is null and the next line throws.
						// After these two lines the link runs both ways.
						tpExit = GameObject.Find ("firstTp");
						tpExit.GetComponent<nearestCubes> ().tpExit = this.gameObject;
				}
				if (cubeType == "11") {
						tpPrefab = GameObject.Find ("enemyController").GetComponent<leveControllerLevels> ().tpPrefab;
						Transform instantiatedProjectile = Instantiate (tpPrefab, new Vector3 (this.gameObject.transform.position.x, this.gameObject.transform.position.y + 1.5f, this.gameObject.transform.position.z), this.gameObject.transform.rotation) as Transform;
						teleport = true;
						spiked = false;
						this.gameObject.GetComponent<MeshRenderer> ().enabled = false;
						this.gameObject.transform.FindChild ("SpikesLow").gameObject.SetActive (false);
						this.gameObject.transform.FindChild ("Spikes").gameObject.SetActive (false);
						this.gameObject.transform.FindChild ("Teleporter").gameObject.SetActive (false);
						// Pairs "11"/"12" and "13"/"14" recolour the hat inside TeleporterLow with
						// hat2 and hat3 respectively; pair "9"/"10" keeps the prefab's own
						// material.
						Material m = GameObject.Find ("enemyController").GetComponent<leveControllerLevels> ().hat2;
						// Renderer.materials returns a copy of the array, so the edited array is
						// assigned back below for the change to show. The renderer needs at least
						// two material slots, or writing slot 1 throws.
						Material[] mat = this.gameObject.transform.FindChild ("TeleporterLow").transform.FindChild ("tophat01").FindChild ("tophat.layer01").GetComponent<MeshRenderer> ().materials;
						mat [0] = m;
						mat [1] = m;
						this.gameObject.transform.FindChild ("TeleporterLow").transform.FindChild ("tophat01").FindChild ("tophat.layer01").GetComponent<MeshRenderer> ().materials = mat;
						this.gameObject.name = "secondTp";
				}
				if (cubeType == "12") {
						tpPrefab = GameObject.Find ("enemyController").GetComponent<leveControllerLevels> ().tpPrefab;
						Transform instantiatedProjectile = Instantiate (tpPrefab, new Vector3 (this.gameObject.transform.position.x, this.gameObject.transform.position.y + 1.5f, this.gameObject.transform.position.z), this.gameObject.transform.rotation) as Transform;
						teleport = true;
						spiked = false;
						this.gameObject.GetComponent<MeshRenderer> ().enabled = false;
						this.gameObject.transform.FindChild ("SpikesLow").gameObject.SetActive (false);
						this.gameObject.transform.FindChild ("Spikes").gameObject.SetActive (false);
						this.gameObject.transform.FindChild ("Teleporter").gameObject.SetActive (false);
						// As with "10", the "secondTp" tile must already be retyped. Like "10",
						// this tile is not renamed.
						tpExit = GameObject.Find ("secondTp");
						Material m = GameObject.Find ("enemyController").GetComponent<leveControllerLevels> ().hat2;
						Material[] mat = this.gameObject.transform.FindChild ("TeleporterLow").transform.FindChild ("tophat01").FindChild ("tophat.layer01").GetComponent<MeshRenderer> ().materials;
						mat [0] = m;
						mat [1] = m;
						this.gameObject.transform.FindChild ("TeleporterLow").transform.FindChild ("tophat01").FindChild ("tophat.layer01").GetComponent<MeshRenderer> ().materials = mat;
						// Completes the two-way link; secondTp's own tpExit is set only here.
						tpExit.GetComponent<nearestCubes> ().tpExit = this.gameObject;
				}
				if (cubeType == "13") {
						tpPrefab = GameObject.Find ("enemyController").GetComponent<leveControllerLevels> ().tpPrefab;
						Transform instantiatedProjectile = Instantiate (tpPrefab, new Vector3 (this.gameObject.transform.position.x, this.gameObject.transform.position.y + 1.5f, this.gameObject.transform.position.z), this.gameObject.transform.rotation) as Transform;
						teleport = true;
						spiked = false;
						this.gameObject.GetComponent<MeshRenderer> ().enabled = false;
						this.gameObject.transform.FindChild ("SpikesLow").gameObject.SetActive (false);
						this.gameObject.transform.FindChild ("Spikes").gameObject.SetActive (false);
						this.gameObject.transform.FindChild ("Teleporter").gameObject.SetActive (false);
						Material m = GameObject.Find ("enemyController").GetComponent<leveControllerLevels> ().hat3;
						Material[] mat = this.gameObject.transform.FindChild ("TeleporterLow").transform.FindChild ("tophat01").FindChild ("tophat.layer01").GetComponent<MeshRenderer> ().materials;
						mat [0] = m;
						mat [1] = m;
						this.gameObject.transform.FindChild ("TeleporterLow").transform.FindChild ("tophat01").FindChild ("tophat.layer01").GetComponent<MeshRenderer> ().materials = mat;
						this.gameObject.name = "thirdTp";
				}
				// Partner of "13": thirdTp must be active and already retyped, as with the other
				// pairs, and it gets the same hat3 colour.
				if (cubeType == "14") {
						tpPrefab = GameObject.Find ("enemyController").GetComponent<leveControllerLevels> ().tpPrefab;
						Transform instantiatedProjectile = Instantiate (tpPrefab, new Vector3 (this.gameObject.transform.position.x, this.gameObject.transform.position.y + 1.5f, this.gameObject.transform.position.z), this.gameObject.transform.rotation) as Transform;
						teleport = true;
						spiked = false;
						this.gameObject.GetComponent<MeshRenderer> ().enabled = false;
						this.gameObject.transform.FindChild ("SpikesLow").gameObject.SetActive (false);
						this.gameObject.transform.FindChild ("Spikes").gameObject.SetActive (false);
						this.gameObject.transform.FindChild ("Teleporter").gameObject.SetActive (false);
						tpExit = GameObject.Find ("thirdTp");
						Material m = GameObject.Find ("enemyController").GetComponent<leveControllerLevels> ().hat3;
						Material[] mat = this.gameObject.transform.FindChild ("TeleporterLow").transform.FindChild ("tophat01").FindChild ("tophat.layer01").GetComponent<MeshRenderer> ().materials;
						mat [0] = m;
						mat [1] = m;
						this.gameObject.transform.FindChild ("TeleporterLow").transform.FindChild ("tophat01").FindChild ("tophat.layer01").GetComponent<MeshRenderer> ().materials = mat;
						tpExit.GetComponent<nearestCubes> ().tpExit = this.gameObject;
				}
				// Like code "8" with a plain star added: mesh hidden, SpikesLow kept, star 1.5
				// units up.
				if (cubeType == "15") {
						starPrefab = GameObject.Find ("enemyController").GetComponent<leveControllerLevels> ().starPrefab;
						GameObject instantiatedProjectile = Instantiate (starPrefab, new Vector3 (this.gameObject.transform.position.x, this.gameObject.transform.position.y + 1.5f, this.gameObject.transform.position.z), this.gameObject.transform.rotation) as GameObject;
						instantiatedProjectile.gameObject.transform.parent = this.gameObject.transform;
						spiked = true;
						this.gameObject.GetComponent<MeshRenderer> ().enabled = false;
						this.gameObject.transform.FindChild ("Spikes").gameObject.SetActive (false);
						this.gameObject.transform.FindChild ("TeleporterLow").gameObject.SetActive (false);
						this.gameObject.transform.FindChild ("Teleporter").gameObject.SetActive (false);
				}
				// Codes "16" to "19" and "23" spawn a timed star. parentCube is set before
				// SendMessage("starter", …), so starter can already reach this tile; the argument
				// is 21 here and 20 for code "23". SendMessage calls starter on every script of
				// the star object that defines it and logs an error if none does.
				if (cubeType == "16") {
						starTwoPrefab = GameObject.Find ("enemyController").GetComponent<leveControllerLevels> ().starTwoPrefab;
						GameObject instantiatedProjectile = Instantiate (starTwoPrefab, new Vector3 (this.gameObject.transform.position.x, this.gameObject.transform.position.y + 1.5f, this.gameObject.transform.position.z), this.gameObject.transform.rotation) as GameObject;
						Debug.Log ("StarTiner-" + this.gameObject.name);
						Debug.Log (instantiatedProjectile);
						instantiatedProjectile.GetComponent<starTimer> ().parentCube = this.gameObject;
						instantiatedProjectile.transform.parent = this.gameObject.transform;
						instantiatedProjectile.SendMessage ("starter", 21);
										



						spiked = true;
						this.gameObject.GetComponent<MeshRenderer> ().enabled = false;
						this.gameObject.transform.FindChild ("Spikes").gameObject.SetActive (false);
						this.gameObject.transform.FindChild ("TeleporterLow").gameObject.SetActive (false);
						this.gameObject.transform.FindChild ("Teleporter").gameObject.SetActive (false);
				}
				// Same as "16" but not spiked, so every child model is turned off.
				if (cubeType == "17") {
						starTwoPrefab = GameObject.Find ("enemyController").GetComponent<leveControllerLevels> ().starTwoPrefab;
						GameObject instantiatedProjectile = Instantiate (starTwoPrefab, new Vector3 (this.gameObject.transform.position.x, this.gameObject.transform.position.y + 1.5f, this.gameObject.transform.position.z), this.gameObject.transform.rotation) as GameObject;
						Debug.Log ("StarTiner-" + this.gameObject.name);
						Debug.Log (instantiatedProjectile);
						instantiatedProjectile.GetComponent<starTimer> ().parentCube = this.gameObject;
						instantiatedProjectile.transform.parent = this.gameObject.transform;
						instantiatedProjectile.SendMessage ("starter", 21);
						
						

						
						spiked = false;
						this.gameObject.GetComponent<MeshRenderer> ().enabled = false;
						this.gameObject.transform.FindChild ("SpikesLow").gameObject.SetActive (false);
						this.gameObject.transform.FindChild ("Spikes").gameObject.SetActive (false);
						this.gameObject.transform.FindChild ("TeleporterLow").gameObject.SetActive (false);
						this.gameObject.transform.FindChild ("Teleporter").gameObject.SetActive (false);
				}
				// Codes "18" and "19" keep the tile's mesh and raise the star to 1.7; "18" turns
				// off every child model, while "19" keeps Spikes.
				if (cubeType == "18") {
						starTwoPrefab = GameObject.Find ("enemyController").GetComponent<leveControllerLevels> ().starTwoPrefab;
						GameObject instantiatedProjectile = Instantiate (starTwoPrefab, new Vector3 (this.gameObject.transform.position.x, this.gameObject.transform.position.y + 1.7f, this.gameObject.transform.position.z), this.gameObject.transform.rotation) as GameObject;
						Debug.Log ("StarTiner-" + this.gameObject.name);
						Debug.Log (instantiatedProjectile);
						instantiatedProjectile.GetComponent<starTimer> ().parentCube = this.gameObject;
						instantiatedProjectile.transform.parent = this.gameObject.transform;
						instantiatedProjectile.SendMessage ("starter", 21);
						
						

						
						spiked = false;
						this.gameObject.transform.FindChild ("SpikesLow").gameObject.SetActive (false);
						this.gameObject.transform.FindChild ("Spikes").gameObject.SetActive (false);
						this.gameObject.transform.FindChild ("TeleporterLow").gameObject.SetActive (false);
						this.gameObject.transform.FindChild ("Teleporter").gameObject.SetActive (false);
				}
				if (cubeType == "19") {
						starTwoPrefab = GameObject.Find ("enemyController").GetComponent<leveControllerLevels> ().starTwoPrefab;
						GameObject instantiatedProjectile = Instantiate (starTwoPrefab, new Vector3 (this.gameObject.transform.position.x, this.gameObject.transform.position.y + 1.7f, this.gameObject.transform.position.z), this.gameObject.transform.rotation) as GameObject;
						Debug.Log ("StarTiner-" + this.gameObject.name);
						Debug.Log (instantiatedProjectile);
						instantiatedProjectile.GetComponent<starTimer> ().parentCube = this.gameObject;
						instantiatedProjectile.transform.parent = this.gameObject.transform;
						instantiatedProjectile.SendMessage ("starter", 21);
						
						
						
						
						spiked = true;
						this.gameObject.transform.FindChild ("SpikesLow").gameObject.SetActive (false);
						this.gameObject.transform.FindChild ("TeleporterLow").gameObject.SetActive (false);
						this.gameObject.transform.FindChild ("Teleporter").gameObject.SetActive (false);
				}
				// Codes "20" to "23" mark the tile as trapped and tag it XCube, which is what
				// untrapObj collects at the end of retype; "21" also keeps SpikesLow, "22" adds a
				// plain star and "23" a timed one.
				if (cubeType == "20") {
						spiked = false;
						traped = true;
						this.gameObject.GetComponent<MeshRenderer> ().enabled = false;
						// The XCube tag has to be defined in the project's tag list, or assigning
						// it throws.
						this.gameObject.tag = "XCube";
						this.gameObject.transform.FindChild ("SpikesLow").gameObject.SetActive (false);
						this.gameObject.transform.FindChild ("Spikes").gameObject.SetActive (false);
						this.gameObject.transform.FindChild ("TeleporterLow").gameObject.SetActive (false);
						this.gameObject.transform.FindChild ("Teleporter").gameObject.SetActive (false);
				}
				if (cubeType == "21") {
						spiked = true;
						traped = true;
						this.gameObject.GetComponent<MeshRenderer> ().enabled = false;
						this.gameObject.tag = "XCube";
						this.gameObject.transform.FindChild ("Spikes").gameObject.SetActive (false);
						this.gameObject.transform.FindChild ("TeleporterLow").gameObject.SetActive (false);
						this.gameObject.transform.FindChild ("Teleporter").gameObject.SetActive (false);
				}
				if (cubeType == "22") {
						spiked = false;
						traped = true;
						this.gameObject.tag = "XCube";
						starPrefab = GameObject.Find ("enemyController").GetComponent<leveControllerLevels> ().starPrefab;
						GameObject instantiatedProjectile = Instantiate (starPrefab, new Vector3 (this.gameObject.transform.position.x, this.gameObject.transform.position.y + 1.5f, this.gameObject.transform.position.z), this.gameObject.transform.rotation) as GameObject;
						instantiatedProjectile.gameObject.transform.parent = this.gameObject.transform;
						this.gameObject.GetComponent<MeshRenderer> ().enabled = false;
						this.gameObject.transform.FindChild ("SpikesLow").gameObject.SetActive (false);
						this.gameObject.transform.FindChild ("Spikes").gameObject.SetActive (false);
						this.gameObject.transform.FindChild ("TeleporterLow").gameObject.SetActive (false);
						this.gameObject.transform.FindChild ("Teleporter").gameObject.SetActive (false);
				}
				if (cubeType == "23") {
						Debug.Log ("Cube" + this.gameObject.name);
						spiked = false;
						traped = true;
						this.gameObject.tag = "XCube";
						starTwoPrefab = GameObject.Find ("enemyController").GetComponent<leveControllerLevels> ().starTwoPrefab;
						GameObject instantiatedProjectile = Instantiate (starTwoPrefab, new Vector3 (this.gameObject.transform.position.x, this.gameObject.transform.position.y + 1.5f, this.gameObject.transform.position.z), this.gameObject.transform.rotation) as GameObject;
						Debug.Log ("StarTiner-" + this.gameObject.name);
						Debug.Log (instantiatedProjectile);
						instantiatedProjectile.GetComponent<starTimer> ().parentCube = this.gameObject;
						instantiatedProjectile.transform.parent = this.gameObject.transform;
						instantiatedProjectile.SendMessage ("starter", 20);
						
						
						
						this.gameObject.GetComponent<MeshRenderer> ().enabled = false;
						this.gameObject.transform.FindChild ("SpikesLow").gameObject.SetActive (false);
						this.gameObject.transform.FindChild ("Spikes").gameObject.SetActive (false);
						this.gameObject.transform.FindChild ("TeleporterLow").gameObject.SetActive (false);
						this.gameObject.transform.FindChild ("Teleporter").gameObject.SetActive (false);
				}
				// The only branch that sets traped to false, and the only star branch that forces
				// the mesh back on even if an earlier retype hid it.
				if (cubeType == "24") {
						spiked = true;
						traped = false;
						starPrefab = GameObject.Find ("enemyController").GetComponent<leveControllerLevels> ().starPrefab;
						GameObject instantiatedProjectile = Instantiate (starPrefab, new Vector3 (this.gameObject.transform.position.x, this.gameObject.transform.position.y + 1.7f, this.gameObject.transform.position.z), this.gameObject.transform.rotation) as GameObject;
						instantiatedProjectile.gameObject.transform.parent = this.gameObject.transform;
						this.gameObject.GetComponent<MeshRenderer> ().enabled = true;
						this.gameObject.transform.FindChild ("SpikesLow").gameObject.SetActive (false);
						this.gameObject.transform.FindChild ("TeleporterLow").gameObject.SetActive (false);
						this.gameObject.transform.FindChild ("Teleporter").gameObject.SetActive (false);
				}
		
				// Codes "25" and "26" run identical steps: untrapped is set, the label becomes qb,
				// the mesh is shown and tinted, and all four child models are turned off.
				if (cubeType == "25") {
						
					
						spiked = false;
						untrapped = true;
						// GetComponent<nearestCubes>() is this very component, so this writes
						// through this tile's own textObject.
						this.gameObject.GetComponent<nearestCubes> ().textObject.GetComponent<Text> ().text = "qb";
						this.gameObject.GetComponent<MeshRenderer> ().enabled = true;
						// Components run 0 to 1: 81/255 ≈ 0.318 red, full green and 0/256 = 0
						// blue, with alpha 1 by default. Reading .material gives this renderer its
						// own material instance, so only this tile is tinted.
						this.gameObject.GetComponent<MeshRenderer> ().material.color = new Color (81.0F / 255.0F, 1F, 0.0F / 256.0F);
						this.gameObject.transform.FindChild ("Spikes").gameObject.SetActive (false);
						this.gameObject.transform.FindChild ("SpikesLow").gameObject.SetActive (false);
						this.gameObject.transform.FindChild ("TeleporterLow").gameObject.SetActive (false);
						this.gameObject.transform.FindChild ("Teleporter").gameObject.SetActive (false);
				}
				if (cubeType == "26") {
					
						spiked = false;
						untrapped = true;
						this.gameObject.GetComponent<nearestCubes> ().textObject.GetComponent<Text> ().text = "qb";
						this.gameObject.GetComponent<MeshRenderer> ().enabled = true;
						this.gameObject.GetComponent<MeshRenderer> ().material.color = new Color (81.0F / 255.0F, 1F, 0.0F / 256.0F);
						this.gameObject.transform.FindChild ("Spikes").gameObject.SetActive (false);
						this.gameObject.transform.FindChild ("SpikesLow").gameObject.SetActive (false);
						this.gameObject.transform.FindChild ("TeleporterLow").gameObject.SetActive (false);
						this.gameObject.transform.FindChild ("Teleporter").gameObject.SetActive (false);
				}
				// Runs after every branch, including code "0" and unmatched codes.
				untrapObj = GameObject.FindGameObjectsWithTag ("XCube");
		}

		/// <summary>
		/// Must be started with StartCoroutine; calling it directly only builds the iterator and
		/// runs nothing. After 0.5 seconds it clears any neighbour that is inactive at that moment,
		/// and a neighbour deactivated later keeps its reference. All four fields must be non-null
		/// when it resumes: a null one throws on .gameObject and stops the remaining checks, which
		/// run in the order bottom, top, right, left.
		/// </summary>
		IEnumerator blankRelationRemover ()
		{		
				yield return new WaitForSeconds (0.5f);

				// All four use activeInHierarchy, so a neighbour under an inactive parent is cleared too.
				if (!bottom.gameObject.activeInHierarchy) {
						bottom = null;
				}
				if (!top.gameObject.activeInHierarchy) {
						top = null;
				}
				if (!right.gameObject.activeInHierarchy) {
						right = null;
				}
				if (!left.gameObject.activeInHierarchy) {
						left = null;
				}

		}
}
