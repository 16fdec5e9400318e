/*
 * Drains a breath meter while Left Alt is held and refills it otherwise, only on the locally owned
 * networked object, and shows the value on a UI slider.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class BreathSystem : Photon.MonoBehaviour {
    public Slider BreathBar;
    public float BreathCap;

    public BreathSystem() {
        BreathCap = 25;
    }

    void Update() {
        if (GetComponent<PhotonView>().isMine) {
            if (!BreathBar) BreathBar = GameObject.Find("BreathSlider").GetComponent<Slider>();
            if (Input.GetKey(KeyCode.LeftAlt) && BreathCap > 0) {
                // At 3 units per second, a full 25 empties in about 8.3 seconds.
                BreathCap += (-3) * Time.deltaTime;
                BreathBar.value = BreathCap;
            } else if (BreathCap < 25 && !Input.GetKey(KeyCode.LeftAlt)) {
                BreathCap += 3 * Time.deltaTime;
                BreathBar.value = BreathCap;
            }
        }
    }
}
