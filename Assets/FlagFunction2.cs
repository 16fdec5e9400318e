/*
 * Controls a second capture point that a team conquers by standing in it alone for 60 seconds.
 * Only the master client tracks occupancy and the deadline in OnTriggerStay and reports through
 * buffered RPCs, which every client applies by setting ConqueredTeam, the renderer's material and
 * the progress slider. Start does not look up CaptureProgress, so GameModbar writes to whatever
 * slider the serialized field holds.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

[System.Serializable]
public class FlagFunction2 : Photon.MonoBehaviour {
    public Material[] materials;
    public Renderer rend;
    public string ConqueredTeam = "None";
    public float CaptureTime;
    public float TimeLeft;
    public bool BlueCanCapture;
    public bool RedCanCapture;
    public Slider CaptureProgress;
    public bool isTeamBlueInCol;
    public bool isTeamRedInCol;
    public bool DidHoldCapture;
    public float CaptureTimeHolder;
    public bool CountedAnswer;
    public Material CurrentFlagConqueror;
    public float TimeLeft100;
    public bool truecaller;
    public bool truecaller2;



    void Start() {
        StartCoroutine(CheckScoreUptoDate());
        rend = GetComponent<Renderer>();
        rend.enabled = true;
        CurrentFlagConqueror = rend.sharedMaterial;
    }

    void Update() {
    }

    /// <summary>
    /// Every 1.5 seconds the master resends ConqueredTeam to all clients, buffered, keeping them in
    /// line with its value.
    /// </summary>
    IEnumerator CheckScoreUptoDate() {
        while (true) {
            if (PhotonNetwork.isMasterClient) GetComponent<PhotonView>().RPC("checkwin", PhotonTargets.AllBuffered, ConqueredTeam);
            yield return new WaitForSeconds(1.5f);
        }
    }
    void OnTriggerStay(Collider other) {
        if (PhotonNetwork.isMasterClient) {
            Debug.Log("Iam Master");
            if (other.CompareTag("BlueTeam")) isTeamBlueInCol = true;
            if (other.CompareTag("RedTeam")) isTeamRedInCol = true;

            // BlueTeam contains Blue and RedTeam contains Red, so the current owners never start a
            // capture of their own zone; the initial None matches no tag.
            if (other.tag.Contains(ConqueredTeam)) {
                isTeamBlueInCol = false;
                isTeamRedInCol = false;
            }

            // Because of the BlueCanCapture guard, the 60-second deadline is set only when the
            // attempt begins.
            if (isTeamBlueInCol && !isTeamRedInCol && !BlueCanCapture) {
                CaptureTime = Time.time + 60;
                BlueCanCapture = true;
                truecaller = true;
                truecaller2 = true;

            }
            if (isTeamRedInCol && !isTeamBlueInCol && !RedCanCapture) {
                CaptureTime = Time.time + 60;
                RedCanCapture = true;
                truecaller = true;
                truecaller2 = true;

            }
            // Both teams inside pause the clock: the remaining time is saved once, then
            // CaptureTime is rebuilt from it each frame, so 35 s stays 35 s.
            if (isTeamBlueInCol && isTeamRedInCol) {
                if (!DidHoldCapture) {
                    DidHoldCapture = true;
                    CaptureTimeHolder = CaptureTime - Time.time;
                }
                CaptureTime = Time.time + CaptureTimeHolder;
            }

            // Needs the deadline passed and no rival attempt; it resends on each stay until the
            // new owner's tag check clears the flag.
            if (isTeamBlueInCol && !(Time.time <= CaptureTime) && BlueCanCapture && !RedCanCapture) GetComponent<PhotonView>().RPC("OnTeamConquerBlue", PhotonTargets.AllBuffered);
            if (isTeamRedInCol && !(Time.time <= CaptureTime) && RedCanCapture && !BlueCanCapture) GetComponent<PhotonView>().RPC("OnTeamConquerRed", PhotonTargets.AllBuffered);
            if (BlueCanCapture || RedCanCapture) {
                TimeLeft = CaptureTime - Time.time;
                // For example, 15 s left gives 100 - 25 = 75.
                TimeLeft100 = 100 - (TimeLeft * 100) / 60;

                // truecaller is cleared here so the progress coroutine starts only once per
                // attempt.
                if (truecaller) {
                    StartCoroutine(UpDateModBar());
                    truecaller = false;
                }
            }
        }
    }

    IEnumerator UpDateModBar() {
        while (true) {
            yield return new WaitForSeconds(1.5f);

            // Stops when progress exceeds 100 or truecaller2 goes false, either after an exit or
            // once GameModbar receives 100 or more.
            if (TimeLeft100 <= 100 && truecaller2) GetComponent<PhotonView>().RPC("GameModbar", PhotonTargets.AllBuffered, TimeLeft100);
            else {
                break;
            }
        }
    }

    //Resets vars when the last of a team leaves
    void OnTriggerExit(Collider other) {
        foreach (Collider c in Physics.OverlapSphere(transform.position, GetComponent<SphereCollider>().radius))
            if (c != other && c.CompareTag(other.tag)) return; //a teammate still holds the zone
        if (other.CompareTag("BlueTeam")) {
            DidHoldCapture = false;
            BlueCanCapture = false;
            isTeamBlueInCol = false;
            // Bar updates continue only if Red still has an attempt running; this method is not
            // limited to the master.
            truecaller2 = RedCanCapture;

        }
        if (other.CompareTag("RedTeam")) {
            DidHoldCapture = false;
            RedCanCapture = false;
            isTeamRedInCol = false;
            truecaller2 = BlueCanCapture;


        }

    }

    /// <summary>
    /// A client that joins as master sends ConqueredTeam immediately rather than on the next
    /// coroutine pass.
    /// </summary>
    void OnJoinedRoom() {
        if (PhotonNetwork.isMasterClient) {
            Debug.Log("GETIT");
            GetComponent<PhotonView>().RPC("checkwin", PhotonTargets.AllBuffered, ConqueredTeam);
        }

    }

    [PunRPC]
    void OnTeamConquerBlue() {
        Debug.Log("RPC1");
        rend.sharedMaterial = materials[2];
        ConqueredTeam = "Blue";

    }

    [PunRPC]
    void OnTeamConquerRed() {
        Debug.Log("RPC2");
        ConqueredTeam = "Red";
        rend.sharedMaterial = materials[0];


    }

    [PunRPC]
    void GameModbar(float TimeSync) {
        Debug.Log("RPC3");
        if (TimeSync >= 100) truecaller2 = false;
        CaptureProgress.value = TimeSync;
    }

    [PunRPC]
    void checkwin(string theTeam) {
        Debug.Log("Good RPC : " + theTeam);
        ConqueredTeam = theTeam;
    }



}
