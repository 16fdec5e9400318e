/*
 * The master client spawns up to 10 bullet packages at random spawn points, at least 5 seconds
 * apart, skipping points whose 0.5-radius sphere overlaps any collider; the static PackagesInScene
 * count drops through ExecutePackage.
 */
using UnityEngine;


[System.Serializable]
public class PackageSpawner : Photon.MonoBehaviour {

    [System.NonSerialized] public static int PackagesInScene;
    public GameObject BulletPackage;
    public Transform[] SpawnPoints;
    public Vector3 SpawnPos;
    public int Timer;
    bool tester;
    int PrevPackages;
    int NewSpawnsNum;

    void Start() {

    }

    void Update() {
        if (PhotonNetwork.isMasterClient) {

            // SpawnPoints needs at least one entry, since an empty array still leads to index 0.
            int RandomSpawn = Random.Range(0, SpawnPoints.Length);
            SpawnPos = SpawnPoints[RandomSpawn].position;

            Collider[] hit = Physics.OverlapSphere(SpawnPos, 0.5f);

            if (hit.Length > 0) { tester = false; }
            if (hit.Length == 0) { tester = true; }

            if (tester == true && PackagesInScene < 10 && Time.time > Timer) {
                PackagesInScene++;
                Timer = (int)(Time.time + 5);
                PrevPackages = PackagesInScene;
                PhotonNetwork.Instantiate(BulletPackage.name, SpawnPos, Quaternion.identity, 0);
            }
            // Catches counts changed elsewhere: ExecutePackage taking 10 to 9 gives NewSpawnsNum
            // -1 and delays the next spawn by 5 seconds.
            if (PrevPackages != PackagesInScene) {
                NewSpawnsNum = PackagesInScene - PrevPackages;
                PrevPackages = PackagesInScene;
                outputmsgz();
                Timer = (int)(Time.time + 5);
            }
        }
    }

    public static void ExecutePackage() {
        PackagesInScene -= 1;
    }

    public void outputmsgz() {
        OutPut outputHandler = GameObject.Find("OutPut_Handler").GetComponent<OutPut>();

    }
}
