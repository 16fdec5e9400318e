/*
 * Deactivates this object on the owning client and keeps it active on other clients' copies.
 */
using UnityEngine;

[System.Serializable]
public class FPSHandler : Photon.MonoBehaviour {

    void Start() {
    }

    void Update() {

        if (GetComponent<PhotonView>().isMine) gameObject.SetActive(false);
        else gameObject.SetActive(true);

    }

}
