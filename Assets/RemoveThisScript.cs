/*
 * A component that does nothing; Main is declared with an empty body.
 */
using UnityEngine;

[System.Serializable]
public class RemoveThisScript : MonoBehaviour {

    void Main() {
    }
}
