/*
 * A MonoBehaviour with no behavior; its Main method has an empty body.
 */
using UnityEngine;

[System.Serializable]
public class RecoilSystem : MonoBehaviour {

    void Main() {
    }
}
