/*
 * Holds one static shared instance of best score, load flag and colored counters.
 */
using UnityEngine;

class gameManager
{
    public int bestScore = 0;
    public bool firstLoaded = false;
    public int colored;
    public int colored1;
    public int colored2;
    static public gameManager Inst = new gameManager();
   
}
