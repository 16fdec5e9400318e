/*
 * For the locally owned instance only, finds the scene object named Scope and hands this
 * component's Animator to its ZoomC as animation2.
 */
using UnityEngine;

[System.Serializable]
public class SetCameraAnimator : Photon.MonoBehaviour {

    public GameObject setanim;
    public Animator myAnimator;
    public ZoomC theZoomC;

    void Start() {
        if (GetComponent<PhotonView>().isMine) {
            setanim = GameObject.Find("Scope");
            theZoomC = setanim.GetComponent<ZoomC>();
            theZoomC.animation2 = myAnimator;
        }
    }

    void Update() {
    }
}
