using UnityEngine;

[System.Serializable]
public class SwitchCameraClearFlags : MonoBehaviour {

    void Update() {
        if (GameObject.FindWithTag("Player")) (((Camera)GetComponent(typeof(Camera)))).clearFlags = CameraClearFlags.Skybox;
        else (((Camera)GetComponent(typeof(Camera)))).clearFlags = CameraClearFlags.SolidColor;
    }

    void Main() {
    }
}
