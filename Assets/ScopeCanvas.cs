/*
 * Deactivates its own GameObject in Start, so it begins hidden until other code reactivates it.
 */
using UnityEngine;

[System.Serializable]
public class ScopeCanvas : MonoBehaviour {

    void Main() {
    }

    void Start() {

        gameObject.SetActive(false);
    }

    void Update() {
    }
}
