using UnityEngine;
public class PackageFunctions : Photon.MonoBehaviour
{
	public virtual void Start() {
	
	}
	public virtual void Update () {
	
	}
	public virtual void OnCollisionEnter (Collision  other ){ 
		if (other.collider.CompareTag("Player")) {
			PlayerPrefs.SetInt("Reload", 1);
			PhotonNetwork.Destroy (gameObject);
			PackageSpawner.ExecutePackage ();
		}
	}
}
