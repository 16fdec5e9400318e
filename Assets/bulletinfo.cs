/*
 * Stores the shooter's nickname on a spawned projectile and launches the projectile when the
 * ShootBullet RPC arrives.
 */
using UnityEngine;

[System.Serializable]
public class bulletinfo : MonoBehaviour {
	public string owner;
	public virtual void Start () {
	
	}
	public virtual void Update () {
		Debug.Log ("OW : " + owner);
	}
	/// <summary>
	/// The shooter's PhotonView must still exist and carry WeaponFunctions1, because its
	/// BulletSpeed50cal scales the velocity.
	/// </summary>
	[PunRPC]
	public virtual void ShootBullet (int viewID, string nickname, Vector3 direction) {
		owner = nickname;
		WeaponFunctions1 shooter = PhotonView.Find (viewID).GetComponent<WeaponFunctions1> ();
		GetComponent<Rigidbody> ().velocity = direction * shooter.BulletSpeed50cal;
	}
}
