/*
 * Each frame, uses a skybox background while any Player-tagged object exists and a solid color
 * otherwise.
 */
using UnityEngine;

[System.Serializable]
public class SwitchCameraClearFlags : MonoBehaviour {

    void Update() {
        if (GameObject.FindWithTag("Player")) GetComponent<Camera>().clearFlags = CameraClearFlags.Skybox;
        else GetComponent<Camera>().clearFlags = CameraClearFlags.SolidColor;
    }

    void Main() {
    }
}
