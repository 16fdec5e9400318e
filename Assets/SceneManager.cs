/*
 * Each public method loads one named scene through Application.LoadLevel, which replaces the
 * current scene; each scene must be in the build settings.
 */
using UnityEngine;

[System.Serializable]
public class SceneManager : MonoBehaviour {

    void Main() {
    }

    public void LoadGear() {

        Application.LoadLevel("gear");
    }

    public void LoadMenu() {

        Application.LoadLevel("a");
    }

    public void LoadOptions() {

        Application.LoadLevel("options");
    }

    public void LoadHelp() {

        Application.LoadLevel("help");
    }
}
