/*
 * Sets up and runs one puzzle level of a tile grid. Start reads the level number from PlayerPrefs
 * and picks that level's layout string. Each token of the layout gives one grid cell its type, and
 * cells of type "0" are unlinked from their neighbours and hidden. Visible tiles not drawn in one
 * green shade are tagged, and their count becomes the win target. Two self-restarting coroutines
 * then take over: threeTwoOneGo waits for the player to start and plays a hint animation on early
 * levels, then launches colors, which polls until every tagged tile shows winColor and then fires
 * the win messages.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;
using UnityEngine.Analytics;

public class leveControllerLevels : MonoBehaviour
{
	/// <summary>
	/// Tiles the player must recolour, found by the "ColoredCubes" tag once the grid is built;
	/// colors() checks their colours against winColor.
	/// </summary>
	public GameObject[] cubes;
	/// <summary>
	/// Every grid cell, indexed in the same order as the layout tokens; Start reads at least 46
	/// entries, so a shorter array throws.
	/// </summary>
	public GameObject[] allCubes;
	/// <summary>
	/// Meshes tinted with the level-range colour chosen at the end of Start.
	/// </summary>
	public GameObject[] cubesPhone;
	string levelString;
	Color winColor;
	Color loseColor;
	/// <summary>
	/// Index of the next tile to light in the early-level hint animation; wraps to 0 after the last
	/// tile.
	/// </summary>
	int hintCounter = 0;
	/// <summary>
	/// Scratch count of tiles currently showing winColor; colors() rebuilds it from zero on each
	/// poll.
	/// </summary>
	int counter = 0;
	/// <summary>
	/// Number of tagged tiles; the level is won once counter reaches this value.
	/// </summary>
	public int winCount;
	int hintSkip = 0;
	public int multiplier = 1;
	public GameObject three;
	public GameObject two;
	public GameObject one;
	public GameObject go;
	private GameObject go1;
	public GameObject playerPrefab;
	private GameObject pauseButton;

	public GameObject starPrefab;
	public GameObject starTwoPrefab;

	public GameObject tpPrefab;

	public Material hat2;
	public Material hat3;

	public string untrapObj1;
	public string untrapObj2;

	private Color phoneColor;

	public int thisLevel;

	/// <summary>
	/// Order matters here: the grid must be typed and pruned before tiles are tagged, and winCount
	/// must exist before either coroutine reads it.
	/// </summary>
	void Start()
	{
		// Sends a "gameOver" analytics event with fixed values each time a level loads.
		OnGameOver();
		// PlayerPrefs.GetInt returns 0 when the key is missing. Only values 1 to 100 match a
		// branch below, so any other value leaves levelString unset.
		int levelToLoad = PlayerPrefs.GetInt("levelToLoad");
		thisLevel = levelToLoad;
	// Each level has its own independent if. At most one matches, so only that branch assigns the
	// layout string. Tokens are separated by 'c' and are read in order as the cell types for
	// allCubes.
	if (levelToLoad == 1)
		{
			levelString = "0c0c0c0c0c0c0c0c0c0c0c0c0c0c0c0c2c0c0c0c0c0c24c24c0c0c0c0c0c3c0c0c0c0c0c0c0c0c0c0c0c0c0c0c0c0";
		}
	if (levelToLoad == 2)
		{
			levelString = "0c0c0c2c0c0c0c0c0c5c5c0c0c0c0c24c24c24c0c0c0c0c5c5c0c0c0c0c0c5c0c0c0c0c0c0c0c0c0c0c0c0c0c0c0c0";
		}
	if (levelToLoad == 3)
		{
			levelString = "0c0c0c2c0c0c0c0c0c24c24c0c0c0c0c0c5c0c0c0c0c0c4c4c0c0c0c0c0c6c0c0c0c0c0c0c0c0c0c0c0c0c0c0c0c0";
		}
	if (levelToLoad == 4)
		{
			levelString = "0c0c6c2c6c0c0c0c0c5c5c0c0c0c0c4c4c4c0c0c0c0c5c5c0c0c0c0c0c3c0c0c0c0c0c0c0c0c0c0c0c0c0c0c0c0";
		}
	if (levelToLoad == 5)
		{
			levelString = "0c0c0c0c0c0c0c0c0c0c1c0c0c0c0c6c5c7c0c0c0c7c4c6c0c0c0c7c4c7c0c0c0c0c3c0c0c0c0c0c0c0c0c0c0c0";
		}
	if (levelToLoad == 6)
		{
			levelString = "0c0c0c0c0c0c0c0c0c1c0c0c0c0c0c5c4c6c0c0c0c6c4c5c0c0c0c0c0c6c0c0c0c0c0c0c0c0c0c0c0c0c0c0c0c0";
		}
	if (levelToLoad == 7)
		{
			levelString = "0c0c0c0c0c0c0c0c0c0c1c0c0c0c0c6c4c7c0c0c0c7c3c7c0c0c0c0c0c6c0c0c0c0c0c0c0c0c0c0c0c0c0c0c0c0";
		}
	if (levelToLoad == 8)
		{
			levelString = "0c0c0c0c0c0c0c0c0c0c0c0c0c0c0c7c1c7c0c0c0c6c8c4c4c0c0c7c8c8c3c6c0c0c8c7c8c8c0c0c0c0c0c0c0c0";
		}
	    if (levelToLoad == 9)
		{
			levelString = "0c0c0c1c0c0c0c0c0c4c5c0c0c0c0c4c4c5c0c0c0c4c3c4c7c0c0c4c4c4c5c7c0c7c6c4c6c7c4c0c0c0c0c0c0c0";
		}
	if (levelToLoad == 10)
		{
			levelString = "0c0c4c4c6c0c0c0c3c5c8c8c0c0c0c4c8c5c0c0c0c1c8c4c4c0c0c0c8c8c8c0c0c0c0c4c6c0c0c0c0c0c0c0c0c0";
		}
    if (levelToLoad == 11)
		{
			levelString = "0c0c4c15c7c0c0c0c8c5c7c15c0c0c0c4c0c8c8c0c0c7c2c7c8c0c0c15c8c7c8c4c0c0c0c0c0c7c0c0c0c0c0c0c0c0";
		}
    if (levelToLoad == 12)
		{
			levelString = "0c7c0c1c0c7c0c7c4c5c4c7c7c8c0c4c4c7c0c7c7c7c0c8c8c15c7c8c7c5c0c8c0c15c0c7c8c7c5c0c0c15c0c5c0c0";
		}
    if (levelToLoad == 13)
		{
			levelString = "0c8c8c0c0c15c0c0c7c8c0c7c0c0c15c0c7c5c8c4c7c7c0c8c8c2c8c8c4c0c8c0c8c7c8c7c8c7c3c0c0c8c4c0c4c0";
		}
    if (levelToLoad == 14)
		{
			levelString = "0c0c15c0c0c0c0c0c4c5c4c4c0c0c4c4c4c24c7c24c4c8c2c0c0c7c0c8c4c4c0c8c4c0c8c5c8c5c0c0c0c0c0c4c0c0";
		}
    if (levelToLoad == 15)
		{
			levelString = "0c0c0c4c0c2c0c0c5c7c4c7c0c0c7c8c7c5c0c4c8c5c15c4c5c4c8c0c4c0c5c4c0c8c7c5c8c8c0c0c8c15c0c15c0c0";
		}
    if (levelToLoad == 16)
		{
			levelString = "0c0c4c5c0c0c0c0c15c4c4c0c6c0c0c5c8c4c7c4c0c4c0c1c24c0c0c7c0c7c5c0c0c0c8c8c0c4c0c0c0c8c0c0c0c0";
		}
    if (levelToLoad == 17)
		{
			levelString = "0c0c24c0c4c0c24c0c7c5c5c5c5c0c24c8c4c4c4c0c1c8c7c5c5c0c0c8c0c8c4c4c0c0c8c5c7c5c7c0c0c8c0c8c7c4";
		}
    if (levelToLoad == 18)
		{
			levelString = "0c24c0c2c0c24c0c0c7c4c4c7c0c0c0c5c24c4c0c0c0c0c5c5c0c0c0c0c5c0c5c0c0c0c7c4c4c7c0c0c4c4c0c4c4c0";
		}
    if (levelToLoad == 19)
		{
			levelString = "0c24c0c5c24c0c4c5c0c7c5c4c7c0c5c5c0c5c7c0c5c0c5c0c0c4c0c5c4c7c0c5c0c0c5c0c7c4c4c0c0c4c24c5c4c1";
		}
    if (levelToLoad == 20)
		{
			levelString = "0c0c7c0c3c4c0c0c4c4c4c7c5c4c4c0c2c0c4c8c5c0c5c4c7c7c4c4c8c0c5c4c4c4c4c0c4c0c7c0c15c0c0c4c0c24";
		}
    if (levelToLoad == 21)
		{
			levelString = "0c0c0c1c0c0c0c0c0c9c7c0c0c0c0c7c4c8c0c0c0c5c4c3c4c0c0c4c5c4c6c8c0c3c4c4c4c8c10c0c0c0c0c0c0c0";
		}
    if (levelToLoad == 22)
		{
			levelString = "0c0c0c1c0c0c0c0c0c7c9c0c0c0c0c8c8c3c0c0c0c8c8c5c4c0c0c3c8c4c4c4c0c10c4c7c8c8c8c0c4c4c8c6c8c0";
		}
    if (levelToLoad == 23)
		{
			levelString = "0c0c5c4c4c6c0c0c5c8c1c4c9c0c0c8c0c8c8c0c0c8c8c8c8c5c0c7c0c3c0c8c5c0c6c10c5c0c5c0c0c7c4c5c0c0";
		}
    if (levelToLoad == 24)
		{
			levelString = "0c4c3c0c6c6c0c5c4c0c0c9c0c0c4c0c1c0c0c0c5c8c8c8c0c0c0c8c7c5c10c0c0c7c8c7c4c8c0c0c0c0c0c0c0c0";
		}
    if (levelToLoad == 25)
		{
			levelString = "0c0c6c0c0c5c0c0c11c5c8c7c9c0c0c0c4c4c0c0c0c0c6c1c5c0c0c0c0c4c4c0c0c0c10c8c8c7c12c0c0c8c6c5c7c0";
		}
    if (levelToLoad == 26)
		{
			levelString = "0c0c11c6c7c13c0c0c8c8c4c8c8c0c8c8c7c4c8c0c0c6c0c0c8c0c0c0c0c1c0c0c0c0c0c12c14c0c0c0c0c0c6c0c0c0";
		}
    if (levelToLoad == 27)
		{
			levelString = "0c0c0c0c0c0c0c0c0c6c0c0c0c0c0c8c4c0c11c0c13c9c0c4c14c8c0c1c6c0c4c0c0c10c12c0c0c0c0c0c6c0c0c0c0c0";
		}
    if (levelToLoad == 28)
		{
			levelString = "0c0c0c2c0c0c0c0c6c8c8c6c0c0c8c8c15c8c8c0c0c8c0c11c8c8c0c9c8c4c4c10c4c0c4c0c12c8c4c0c0c0c0c0c0c0";
		}
    if (levelToLoad == 29)
		{
			levelString = "0c0c0c0c0c0c0c8c1c0c0c0c0c0c8c9c0c10c0c0c8c5c0c8c8c0c15c15c0c8c8c8c0c11c0c0c15c12c0c0c0c0c0c0c0c0";
		}
    if (levelToLoad == 30)
		{
			levelString = "0c0c0c0c6c4c0c0c0c0c8c9c0c0c0c0c1c8c0c0c0c0c7c8c0c0c0c0c8c8c7c0c0c0c10c8c7c0c0c0c0c3c15c0c0c0";
		}
    if (levelToLoad == 31)
		{
			levelString = "11c5c0c6c0c0c9c5c4c0c12c0c15c0c5c0c2c0c8c0c8c8c8c5c8c7c7c0c5c0c8c7c0c7c5c0c0c0c4c10c4c0c0c0c0c3";
		}
    if (levelToLoad == 32)
		{
			levelString = "9c15c7c0c4c13c10c4c14c4c7c0c7c0c7c4c7c0c4c4c4c0c0c2c0c5c7c0c7c4c4c5c0c11c15c7c0c7c0c6c0c0c4c0c12c0";
		}
    if (levelToLoad == 33)
		{
			levelString = "0c0c4c15c8c4c0c0c2c7c7c9c5c0c4c0c0c4c4c0c4c7c15c0c5c0c10c8c7c0c0c0c0c15c0c0c0c0c0c0c0c0c0c0c0c0";
		}
    if (levelToLoad == 34)
		{
			levelString = "6c9c0c0c4c11c0c5c5c4c5c5c0c0c4c0c1c0c7c0c6c0c4c0c8c4c0c5c12c5c5c10c0c5c5c0c5c4c6c0c0c0c0c0c0c0";
		}
    if (levelToLoad == 35)
		{
			levelString = "0c24c0c0c0c4c6c4c4c0c0c5c11c4c4c0c0c1c0c0c9c0c6c0c4c0c5c0c10c0c4c0c0c5c4c5c5c5c0c4c0c0c5c4c12c0";
		}
    if (levelToLoad == 36)
		{
			levelString = "0c9c8c0c0c5c3c0c7c15c0c7c4c0c0c8c0c11c0c0c0c0c0c0c13c12c4c4c0c0c0c4c5c5c14c0c0c5c4c15c4c0c0c10c5c1";
		}
    if (levelToLoad == 37)
		{
			levelString = "0c0c4c6c4c0c0c0c9c4c4c11c0c0c4c0c1c0c4c0c4c4c0c0c4c6c0c7c0c4c0c7c0c0c12c4c3c10c0c0c0c4c4c4c0c0";
		}
    if (levelToLoad == 38)
		{
			levelString = "6c4c0c2c0c5c4c7c4c5c4c4c7c4c0c4c4c5c0c4c4c5c9c5c0c10c0c4c4c4c0c5c4c7c4c0c0c7c7c4c6c4c0c4c24c4";
		}
    if (levelToLoad == 39)
		{
			levelString = "0c0c2c24c5c0c0c0c4c9c11c4c0c0c7c4c24c0c5c0c0c5c4c0c5c4c12c4c0c4c7c6c0c7c4c10c4c7c4c5c5c4c4c0c0c0";
		}
    if (levelToLoad == 40)
		{
			levelString = "0c11c0c9c1c0c13c4c4c0c4c4c5c4c6c4c0c6c0c5c4c7c14c4c4c5c4c4c4c0c7c0c4c4c4c0c4c7c12c0c10c0c24c4c4c0";
		}
    if (levelToLoad == 41)
		{
			levelString = "0c0c0c1c0c0c0c0c0c4c4c0c0c0c0c5c6c5c0c0c0c18c4c4c5c0c0c4c8c5c5c4c0c4c5c17c5c7c7c0c0c0c0c0c0c0";
		}
    if (levelToLoad == 42)
		{
			levelString = "0c0c0c1c0c0c0c0c0c8c8c0c0c0c0c5c6c8c0c0c0c4c8c5c5c0c0c5c3c7c7c4c0c4c17c5c4c4c7c0c0c0c0c0c0c0";
		}
    if (levelToLoad == 43)
		{
			levelString = "0c0c11c0c13c0c0c0c9c8c8c0c0c0c0c16c2c12c0c0c0c14c8c16c16c0c0c0c0c10c0c0c0c0c0c0c0c0c0c0c0c0c0c0c0c0";
		}
    if (levelToLoad == 44)
		{
			levelString = "0c0c0c0c0c0c0c0c1c0c13c0c0c0c9c8c0c5c0c0c0c8c0c16c10c0c0c11c0c8c4c14c0c0c15c0c16c12c0c0c0c0c0c0c0c0";
		}
    if (levelToLoad == 45)
		{
			levelString = "0c0c0c0c0c0c0c0c16c4c4c16c0c0c0c9c1c11c0c0c0c0c12c10c0c0c0c0c4c4c4c0c0c0c0c0c17c0c0c0c0c0c0c0c0c0";
		}
    if (levelToLoad == 46)
		{
			levelString = "0c0c0c0c0c0c0c0c9c16c0c10c0c0c0c8c4c0c8c0c11c8c2c0c7c16c0c5c8c0c16c12c0c0c0c0c0c0c0c0c0c0c0c0c0c0";
		}
    if (levelToLoad == 47)
		{
			levelString = "0c0c0c0c0c0c0c0c16c11c9c16c0c0c0c13c2c14c0c0c0c0c10c12c0c0c0c0c0c16c0c0c0c0c0c0c0c0c0c0c0c0c0c0c0c0";
		}
    if (levelToLoad == 48)
		{
			levelString = "0c0c0c0c0c0c0c16c11c0c0c9c16c0c13c0c2c0c14c0c0c0c10c12c0c0c0c0c0c16c0c0c0c0c0c0c0c0c0c0c0c0c0c0c0c0";
		}
    if (levelToLoad == 49)
		{
			levelString = "0c0c0c4c0c0c0c0c0c16c11c0c0c0c0c0c13c0c0c0c0c16c0c0c16c0c0c9c12c0c8c14c0c0c1c0c0c10c0c0c0c0c0c0c0c0";
		}
    if (levelToLoad == 50)
		{
			levelString = "0c0c2c0c0c0c0c8c8c9c0c0c0c6c16c4c0c0c0c0c10c0c5c0c0c0c0c0c0c5c19c5c0c0c0c0c5c5c0c0c0c0c0c4c0c0";
		}
    if (levelToLoad == 51)
		{
			levelString = "19c9c0c1c0c4c19c5c13c5c0c14c5c4c4c0c5c0c4c11c0c0c0c4c0c0c0c5c4c5c5c0c0c5c10c5c5c12c0c4c19c0c0c0c0c0";
		}
    if (levelToLoad == 52)
		{
			levelString = "19c4c0c1c0c0c0c5c0c4c9c0c0c11c0c4c4c4c4c7c0c7c12c0c10c5c0c16c8c0c0c5c4c0c0c0c0c19c5c0c0c0c0c0c0c0";
		}
    if (levelToLoad == 53)
		{
			levelString = "0c0c0c0c1c0c0c0c16c19c5c0c0c0c0c9c4c0c0c0c0c4c11c5c0c18c0c12c4c8c0c4c4c5c0c0c0c0c10c4c4c0c0c0c0c8";
		}
    if (levelToLoad == 54)
		{
			levelString = "11c0c0c2c0c4c0c4c24c4c4c8c19c8c0c4c4c0c7c0c8c8c4c4c9c0c8c0c10c0c4c4c0c17c5c12c5c4c7c0c5c8c5c4c7c4";
		}
    if (levelToLoad == 55)
		{
			levelString = "0c4c8c16c8c4c0c0c7c9c11c7c0c0c4c4c4c4c4c0c0c8c12c10c8c0c0c4c4c4c4c4c0c16c0c4c4c0c16c13c0c0c1c0c0c14";
		}
    if (levelToLoad == 56)
		{
			levelString = "0c0c0c9c0c0c0c0c0c4c4c0c0c0c0c8c11c8c0c0c0c8c4c4c8c0c0c8c10c1c12c8c0c4c8c4c4c8c4c0c16c8c16c8c16c0";
		}
    if (levelToLoad == 57)
		{
			levelString = "9c0c11c0c10c4c13c8c7c5c4c8c4c0c1c4c16c4c5c0c4c4c0c4c5c0c4c16c4c7c4c12c0c4c4c14c5c5c4c0c0c0c0c16c4c0";
		}
    if (levelToLoad == 58)
		{
			levelString = "0c0c9c1c0c16c0c0c4c4c4c4c11c0c5c0c0c5c5c0c0c5c0c19c0c5c0c12c4c0c0c16c4c4c5c4c7c0c0c0c5c7c10c4c0c0";
		}
    if (levelToLoad == 59)
		{
			levelString = "0c0c0c0c0c0c0c0c16c4c4c16c0c0c7c0c2c0c7c0c4c7c9c11c5c4c0c4c7c4c0c4c4c10c7c0c0c12c4c0c4c4c0c16c4c0";
		}
    if (levelToLoad == 60)
		{
			levelString = "0c0c0c1c0c4c8c0c16c7c0c8c9c0c8c4c7c0c8c0c0c8c8c4c8c0c16c8c4c4c8c0c0c10c7c0c0c0c0c16c8c0c0c0c0c0";
		}
		if (levelToLoad == 61)
		{
			levelString = "0c0c0c0c0c0c0c0c0c23c22c0c0c0c0c11c20c9c0c0c0c0c2c8c0c0c0c0c10c20c4c0c0c0c0c8c17c0c0c0c0c0c12c0c0c0";
		}
		if (levelToLoad == 62)
		{
			levelString = "0c0c0c0c0c0c0c0c0c9c17c0c0c0c0c0c7c20c0c0c0c0c8c10c23c0c0c0c5c20c8c0c0c0c18c1c0c0c0c0c0c0c0c0c0c0";
		}
		if (levelToLoad == 63)
		{
			levelString = "0c0c0c0c0c0c0c0c0c16c9c17c0c0c0c0c7c11c0c0c0c0c0c1c0c0c0c0c13c4c4c14c0c0c0c10c23c12c0c0c0c0c0c0c0c0";
		}
		if (levelToLoad == 64)
		{
			levelString = "0c0c0c0c0c0c0c0c0c0c8c9c0c0c0c0c1c20c11c0c0c0c19c20c21c0c0c0c0c0c21c0c0c0c0c2c8c23c0c0c0c12c17c10c0c0";
		}
		if (levelToLoad == 65)
		{
			levelString = "0c0c0c0c0c0c0c0c11c5c7c0c0c0c0c4c20c1c0c0c0c5c23c0c9c0c0c0c20c10c17c0c0c0c0c23c12c0c0c0c0c0c0c0c0c0";
		}
		if (levelToLoad == 66)
		{
			levelString = "0c0c5c23c5c0c0c0c11c8c20c9c0c0c0c13c2c12c0c0c0c10c4c4c17c0c0c0c18c4c14c0c0c0c0c0c0c0c0c0c0c0c0c0c0c0";
		}
		if (levelToLoad == 67)
		{
			levelString = "0c0c0c0c9c0c0c0c0c0c17c16c11c0c0c20c0c8c20c0c0c13c1c14c10c0c0c0c4c0c20c8c0c0c0c0c0c17c12c0c0c0c0c0c0c0";
		}
		if (levelToLoad == 68)
		{
			levelString = "0c0c0c0c0c11c0c0c0c7c4c23c0c0c0c9c20c20c0c0c0c23c0c2c13c0c0c0c14c20c20c0c0c0c0c20c4c23c0c0c0c12c7c7c10c0";
		}
		if (levelToLoad == 69)
		{
			levelString = "0c0c0c0c0c0c0c0c0c11c23c0c16c0c0c7c0c7c9c0c0c0c1c5c20c7c0c0c0c20c0c20c0c0c0c10c0c23c0c0c0c0c20c12c0c0";
		}
		if (levelToLoad == 70)
		{
			levelString = "0c0c0c0c0c19c11c0c0c0c4c0c4c0c23c0c8c23c0c0c9c5c4c2c5c0c0c7c0c7c8c0c0c0c12c4c0c10c0c0c0c0c0c4c4c0";
		}
		if (levelToLoad == 71)
		{
			levelString = "9c17c11c1c20c0c0c7c0c20c8c5c0c4c20c4c0c8c5c0c20c4c0c10c0c5c5c0c7c20c0c5c0c5c8c7c12c23c0c0c23c0c8c20c0c0";
		}
		if (levelToLoad == 72)
		{
			levelString = "0c0c0c11c0c0c0c9c0c20c20c0c10c23c4c23c1c5c23c4c12c0c20c20c0c13c0c4c5c14c5c4c0c4c20c20c20c20c4c0c4c0c4c0c4c0";
		}
		if (levelToLoad == 73)
		{
			levelString = "0c0c2c0c9c4c0c0c5c4c4c4c5c0c23c4c0c5c20c0c5c10c0c4c19c4c23c20c0c0c4c0c4c7c13c0c4c14c4c0c20c0c0c20c20c0";
		}
		if (levelToLoad == 74)
		{
			levelString = "23c0c0c4c4c4c19c9c0c4c2c4c4c20c4c4c20c7c0c20c20c0c20c4c4c4c0c20c20c0c0c20c20c0c11c0c7c0c10c0c0c0c23c12c0c20";
		}
		if (levelToLoad == 75)
		{
			levelString = "11c7c0c0c5c5c12c4c7c0c4c4c7c0c9c4c4c0c4c4c4c7c20c13c0c10c20c14c20c19c0c7c0c5c4c0c0c8c8c2c4c19c0c0c23c0";
		}
		if (levelToLoad == 76)
		{
			levelString = "0c0c0c0c17c4c11c0c0c4c20c7c5c0c0c20c4c0c5c1c4c20c9c19c0c4c12c20c21c0c4c8c8c0c0c4c20c0c20c0c0c0c20c0c19c10";
		}
		if (levelToLoad == 77)
		{
			levelString = "11c0c0c2c0c0c9c19c0c4c4c0c4c0c20c4c20c4c4c0c0c20c10c12c7c0c0c20c0c20c0c23c0c0c20c21c19c0c0c0c0c4c0c0c0c0";
		}
		if (levelToLoad == 78)
		{
			levelString = "0c0c0c0c0c0c0c0c23c0c0c4c0c0c9c20c11c21c12c0c19c4c20c20c21c16c0c0c20c1c20c0c0c0c0c4c4c0c0c0c0c0c10c0c0c0";
		}
		if (levelToLoad == 79)
		{
			levelString = "13c23c4c0c0c23c0c20c4c9c0c20c14c0c0c4c1c4c0c0c0c0c4c4c0c0c0c0c21c20c21c0c0c0c17c4c4c20c0c0c0c4c10c4c0c0";
		}
		if (levelToLoad == 80)
		{
			levelString = "0c0c0c4c20c9c0c4c17c0c2c4c20c20c10c4c0c20c4c11c4c20c0c4c18c4c0c0c4c20c4c0c0c0c0c20c12c22c0c0c0c0c4c4c0c0";
		}
			if (levelToLoad == 81) 
		{
			levelString = "0c0c0c9c11c18c0c0c0c23c0c7c7c0c0c0c20c0c10c0c0c0c20c0c7c0c0c0c2c0c0c23c0c0c0c7c0c0c25c0c0c0c12c0c0c0";
		}
		if (levelToLoad == 82)
		{
			levelString = "0c0c0c0c0c0c0c0c25c7c9c4c0c0c0c23c20c20c7c0c0c7c0c2c0c23c0c0c8c20c0c8c0c0c0c7c0c10c0c0c0c23c8c0c5c0";
		}
		if (levelToLoad == 83)
		{
			levelString = "0c0c0c4c4c0c0c0c0c0c9c0c0c0c0c23c20c20c23c0c0c11c5c2c5c0c0c0c20c20c20c23c0c0c0c10c0c12c0c0c0c0c4c4c25c0";
		}
		if (levelToLoad == 84)
		{
			levelString = "0c0c11c18c18c9c0c0c0c20c25c20c0c0c0c20c20c20c20c0c0c5c0c2c0c6c0c20c0c4c4c0c20c0c7c10c0c12c20c0c4c5c0c0c5c4";
		}
		if (levelToLoad == 85)
		{
			levelString = "13c25c0c0c0c4c0c7c0c0c0c0c17c23c4c11c20c20c9c0c0c0c1c20c20c4c18c4c0c0c0c0c14c4c4c0c0c7c4c0c12c0c0c4c10c0";
		}
		if (levelToLoad == 86) 
		{
			levelString = "0c0c0c1c0c11c19c4c25c20c20c0c5c9c7c23c0c20c0c5c4c4c0c0c20c10c0c4c0c0c0c20c0c12c0c0c0c0c0c18c5c0c0c0c0c0";
		}
		if (levelToLoad == 87)
		{
			levelString = "0c0c4c4c4c0c0c0c4c20c20c4c0c0c4c4c23c4c4c0c4c0c20c20c25c4c0c5c23c1c23c5c0c5c9c4c4c10c5c0c5c8c0c8c5c0";
		}
		if (levelToLoad == 88)
		{
			levelString = "0c0c4c1c4c9c24c0c4c4c0c5c20c0c0c10c20c0c20c20c0c0c20c0c25c20c4c0c4c20c0c11c0c12c4c22c25c0c4c23c0c4c4c0c0c0";
		}
			if (levelToLoad == 89) {
			levelString = "23c0c20c20c20c4c4c13c4c9c20c11c2c4c0c4c4c25c4c4c0c4c0c4c20c0c0c20c12c0c20c20c0c23c20c4c20c10c0c0c4c0c14c4c23c0";
		}
		if (levelToLoad == 90)
		{
			levelString = "0c0c4c2c4c0c0c0c4c20c20c4c0c0c4c20c25c20c4c0c11c20c13c12c20c9c0c4c20c23c20c4c0c7c4c10c14c4c7c5c23c0c4c0c23c5";
		}
		if (levelToLoad == 91)
		{
			levelString = "0c0c0c2c0c4c4c4c23c20c4c25c20c0c9c0c10c11c4c23c20c0c20c25c0c20c0c20c4c20c12c20c0c0c4c4c0c4c0c0c0c23c0c0c0c0";
		}
		if (levelToLoad == 92)
		{
			levelString = "0c4c4c4c4c4c0c11c0c2c0c12c20c0c4c20c20c4c20c4c0c4c23c4c0c9c0c0c4c20c0c20c25c0c0c10c0c7c7c0c0c23c0c4c23c4";
		}
		if (levelToLoad == 93) {
			levelString = "0c4c4c1c4c4c0c0c9c20c20c10c0c13c4c20c25c20c4c11c20c20c20c20c20c20c0c20c0c23c0c20c0c4c4c22c22c4c4c0c12c0c25c0c14c0";
		}
		if (levelToLoad == 94)
		{
			levelString = "13c0c0c2c11c0c14c4c0c20c20c0c23c0c4c20c0c20c4c0c23c0c4c4c0c23c4c4c25c0c25c4c0c20c20c4c4c20c0c0c9c0c12c0c10c0";
		}
		if (levelToLoad == 95)
		{
			levelString = "0c0c0c2c0c9c0c4c0c20c0c4c4c0c10c25c0c0c23c25c20c20c4c0c20c20c0c23c0c4c0c11c0c0c0c12c0c5c4c0c0c23c7c5c4c0";
		}
		if (levelToLoad == 96)
		{
			levelString = "9c13c0c1c20c23c11c4c4c20c20c4c20c4c20c0c14c0c25c0c4c20c20c20c4c20c0c25c20c20c0c20c23c12c23c7c0c7c7c0c0c4c10c4c4c4";
		}
		if (levelToLoad == 97) 
		{
			levelString = "0c9c0c2c0c11c0c23c4c25c4c4c23c0c4c20c10c20c4c0c4c20c4c4c20c4c0c4c0c12c0c4c0c4c20c20c25c20c4c0c13c23c4c20c14c0";
		}
		if (levelToLoad == 98) {
			levelString = "0c0c0c2c0c9c0c10c0c20c0c7c20c0c20c0c7c20c20c7c4c25c20c20c20c25c23c7c0c7c4c0c23c20c20c23c11c4c7c12c4c0c4c0c20c4";
		}
		if (levelToLoad == 99)
		{
			levelString = "0c20c0c1c4c20c4c0c11c20c0c13c9c0c0c25c14c0c7c0c23c4c0c0c20c4c10c0c4c0c20c25c20c20c7c23c0c23c20c0c4c7c0c0c4c12";
		}
		if (levelToLoad == 100)
		{
			levelString = "0c13c25c20c2c0c0c4c4c19c20c4c24c9c0c0c0c20c20c0c4c7c0c0c4c4c23c4c20c0c4c10c0c11c7c4c0c4c25c4c20c14c0c0c12c0";
		}

		// The grid is built from the layout string only outside the "Survive" scene; in that scene
		// the cells keep whatever types they already have.
		if (Application.loadedLevelName != "Survive")
		{
		// Splitting on 'c' yields one token per cell. The loop below reads tokens 0 to 45, so a
		// layout needs at least 46 tokens.
		string[] theSplit = levelString.Split('c');

		// Visits 46 cells (i from 0 to 45 inclusive), pairing allCubes[i] with token i.
		for (int i = 0; i <= 45; i++) {
			// The text object sits four levels down under the cell, always through the first
			// child, so each cell prefab needs that nesting or GetChild throws.
			allCubes[i].GetComponent<nearestCubes>().textObject = allCubes[i].transform.GetChild(0).GetChild(0).GetChild(0).GetChild(0).gameObject;
			allCubes[i].GetComponent<nearestCubes> ().cubeType = theSplit [i];
			// "retype" is sent only after cubeType is set, so the cell's own handler sees the new
			// type.
			allCubes[i].SendMessage ("retype");
			// A "0" cell is removed from the grid. Every cell that points to it as bottom, top,
			// left or right has that link cleared, so neighbour lookups never reach a hidden cell,
			// and the cell itself is deactivated.
			if (theSplit [i] == "0") {
				foreach(GameObject cubeRemover in allCubes)
				{
					if(cubeRemover.GetComponent<nearestCubes>().bottom == allCubes[i])
					{
						cubeRemover.GetComponent<nearestCubes>().bottom = null;
					}
					if(cubeRemover.GetComponent<nearestCubes>().top == allCubes[i])
					{
						cubeRemover.GetComponent<nearestCubes>().top = null;
					}
					if(cubeRemover.GetComponent<nearestCubes>().left == allCubes[i])
					{
						cubeRemover.GetComponent<nearestCubes>().left = null;
					}
					if(cubeRemover.GetComponent<nearestCubes>().right == allCubes[i])
					{
						cubeRemover.GetComponent<nearestCubes>().right = null;
					}
					allCubes[i].SetActive(false);
				}
			} 

		}
		}

		Debug.Log ("RETYPE IS READY. GOING REMOVER");

		// Tags every cell whose renderer is still enabled and whose colour differs from the green
		// (81, 255, 0). Cells deactivated above keep their components, so the renderer check, not
		// the active state, decides here.
		foreach (GameObject cubeRemover in allCubes) {
		if (cubeRemover.GetComponent<MeshRenderer>().enabled && cubeRemover.GetComponent<MeshRenderer>().material.color != new Color (81f / 255f, 255f / 255f, 0f / 255f)) {
				cubeRemover.tag = "ColoredCubes";
			}		
		}

		// FindGameObjectsWithTag returns only active objects, so the deactivated "0" cells drop
		// out of cubes even if they were tagged.
		cubes = GameObject.FindGameObjectsWithTag ("ColoredCubes");
		winCount = cubes.Length;

		// Both branches write the same text, so the "x1" label simply shows the tile count.
		if (winCount < 10) {
			GameObject.Find ("x1").GetComponent<Text> ().text = winCount.ToString ();
		} else {
			GameObject.Find ("x1").GetComponent<Text> ().text = winCount.ToString ();
		}

		// Resets the time scale so the level starts unpaused even if a paused scene set it to 0.
		Time.timeScale = 1f;

		pauseButton = GameObject.Find ("pauseButton");

		// Hides the pause button shortly after load; threeTwoOneGo turns it back on once the
		// player starts.
		StartCoroutine (wait ());


		GameObject thePointq1 = GameObject.Find ("q1");
		// Spawns the player at the "q1" marker. Unity names the copy "Player(Clone)", the name
		// threeTwoOneGo searches for.
		go1 = Instantiate (playerPrefab, thePointq1.transform.position, thePointq1.transform.rotation) as GameObject;
		// The survive-mode controller is turned off on the spawned player; threeTwoOneGo and
		// colors() use its characterControllerLevel instead.
		go1.GetComponent<characterControllerSurvive> ().enabled = false;
		go1.transform.rotation = new Quaternion (go1.transform.rotation.x, 220, go1.transform.rotation.z, 115);

		int random = UnityEngine.Random.Range (0, 5);
        Debug.Log(random);
        // These ifs cascade, and each later match overwrites the earlier colour. For example,
        // level 45 passes the >0, >20 and >40 checks and ends with (149, 82, 14), while level 20
        // passes only >0 and keeps (246, 182, 48). The bands are 1–20, 21–40, 41–60, 61–80 and 81
        // up.
        if (levelToLoad > 0)
        {
            phoneColor = new Color(246f / 255f, 182f / 255f, 48f / 255f);
        }
        if (levelToLoad > 20)
        {
            phoneColor = new Color(114f / 255f, 30f / 255f, 180f / 255f);
        }
        if (levelToLoad > 40)
        {
            phoneColor = new Color(149f / 255f, 82f / 255f, 14f / 255f);
        }
        if (levelToLoad > 60)
        {
            phoneColor = new Color(20f / 255f, 46f / 255f, 135f / 255f);
        }
        if (levelToLoad > 80)
        {
            phoneColor = new Color(7f / 255f, 203f / 255f, 135f / 255f);
        }
        foreach(GameObject go in cubesPhone)
        {
            go.GetComponent<MeshRenderer>().material.color = phoneColor;
        }
        GameObject.Find("cHint").GetComponent<MeshRenderer>().material.color = phoneColor;
        // winColor is the colour colors() counts as solved, so tiles must match this exact value
        // to count toward the win.
        winColor = new Color(4f / 255f, 124f / 255f, 242f / 255f); //dark blue
        GameObject.Find("qHint").GetComponent<MeshRenderer>().material.color = new Color(4f / 255f, 124f / 255f, 243f / 255f); //dark blue

		// Starts the wait-for-start loop that later hands off to the win check.
		StartCoroutine (threeTwoOneGo ());
	}

	/// <summary>
	/// Runs once, 0.1 s after Start launches it, so the button stays hidden until the game begins.
	/// </summary>
	IEnumerator wait()
	{
		yield return new WaitForSeconds(0.1f);
		pauseButton.SetActive (false);
	}

	/// <summary>
	/// Polls itself instead of looping. Each pass waits 0.15 s and then starts a fresh copy of this
	/// coroutine until the player's gameStart flag is true. After that it runs its start-up branch
	/// once.
	/// </summary>
	IEnumerator threeTwoOneGo()
	{

		if (!GameObject.Find ("Player(Clone)").GetComponent<characterControllerLevel> ().gameStart) {
			yield return new WaitForSeconds(0.15f);
				
			// The hint animation runs only on levels 1 to 5. On later levels the coroutine just
			// keeps polling.
			if (thisLevel < 6) {
				// The index wraps after the last tile. With winCount 3, tiles 0, 1 and 2 light on
				// alternate ticks. On the tick after tile 2, hintCounter is 3, which is greater
				// than 2, so every tile returns to light blue and the sequence restarts from 0.
				if (hintCounter > winCount - 1) {
						hintCounter = 0;
						foreach (GameObject cbs in cubes) {
								cbs.GetComponent<MeshRenderer>().material.color = new Color (137f / 255f, 217f / 255f, 255f / 255f); //light blue
						}
				} else {
						// hintSkip alternates between 0 and 1, so a new tile is lit only on every
						// other 0.15-second tick, about every 0.3 seconds.
						if (hintSkip == 0) {
								cubes [hintCounter].GetComponent<MeshRenderer>().material.color = winColor;
								hintCounter++;
								hintSkip++;
						} else {
								hintSkip = 0;
						}
				}
			}

			StartCoroutine (threeTwoOneGo ());
		} else {
		
			// Clears any hint colouring first. Otherwise tiles lit by the animation would already
			// equal winColor and count toward the win.
			foreach (GameObject cbs in cubes) {
				cbs.GetComponent<MeshRenderer>().material.color = new Color (137f / 255f, 217f / 255f, 255f / 255f); //light blue
			}
			// Begins win polling only after the reset above.
			StartCoroutine (colors ());
					
			// Stops the hints component and hides its finger guides and text now that play has
			// begun.
			GetComponent<hints>().stop = true;
			GameObject.Find ("thisLevelText").GetComponent<Text> ().text = "Level " + thisLevel.ToString();
			GetComponent<hints>().finger1.SetActive(false);
			GetComponent<hints>().finger2.SetActive(false);
			GetComponent<hints>().fingerText.SetActive(false);
			pauseButton.SetActive (true);

			yield return new WaitForSeconds (1f);

		}
	}

	/// <summary>
	/// Counts tiles showing winColor on each pass. If the count reaches winCount it runs the win
	/// sequence once and stops. Otherwise it starts a fresh copy of itself after a short wait.
	/// </summary>
	IEnumerator colors()
	{
	counter = 0;
		foreach (GameObject cube in cubes) {
			if (cube.GetComponent<MeshRenderer> ().material.color == winColor) {
				counter++;
			}
		}

		// With winCount 7, the win fires on the first poll where 7 or more tiles match.
		if (counter >= winCount) {
			Debug.Log("Win!");
			// Locks player input before the win screen starts, and then sends "win" to the spawned
			// player object.
			GameObject.FindGameObjectWithTag ("Player").GetComponent<characterControllerLevel> ().isControllable = false;
			GameObject.Find("Canvaser").SendMessage("startScreening");

			go1.SendMessage("win");
			
		} else if (Time.timeScale == 1) {
			yield return new WaitForSeconds(0.05f); 
			StartCoroutine (colors ());
		} else {
		yield return new WaitForSeconds(0.0015f); 
		StartCoroutine (colors ());
		}
	}

	void Update()
	{}

		/// <summary>
		/// Called from Start, so the event is sent each time a level loads, always with 5 potions
		/// and 100 coins.
		/// </summary>
		public void OnGameOver()
		{
		// Track a custom event that sends extra data.
		int numberOfPotions = 5;
		int numberOfCoins = 100;
		Analytics.CustomEvent ("gameOver", new Dictionary<string, object>
			{
			{"potions", numberOfPotions},
			{"coins", numberOfCoins},
			});
		}
}
