/*
 * Handles a package touched by a player. The owning client sets the PlayerPrefs flag "Reload", and
 * only the master client destroys the package and calls PackageSpawner.ExecutePackage, so that
 * happens once.
 */
using UnityEngine;
public class PackageFunctions : Photon.MonoBehaviour
{
	public virtual void Start() {
	
	}
	public virtual void Update () {
	
	}
	public virtual void OnCollisionEnter (Collision  other ){ 
		if (other.collider.CompareTag("Player")) {
			if (other.collider.GetComponent<PhotonView>().isMine)
				PlayerPrefs.SetInt("Reload", 1);
			if (PhotonNetwork.isMasterClient) {
				PhotonNetwork.Destroy (gameObject);
				PackageSpawner.ExecutePackage ();
			}
		}
	}
}
