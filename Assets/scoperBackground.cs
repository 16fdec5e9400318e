/*
 * A component class with no fields or behaviour of its own.
 */
using UnityEngine;

[System.Serializable]
public class scoperBackground : MonoBehaviour {
		

}
