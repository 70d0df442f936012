/*
 * Empty MonoBehaviour that adds no behaviour to its object.
 */
using UnityEngine;
using UnityEngine.Analytics;

public class levelsCharacterController : MonoBehaviour {

}
