/*
 * Its attach RPC reparents this object under the transform of the PhotonView with the given ID.
 */
using UnityEngine;

[System.Serializable]
public class testparent : Photon.MonoBehaviour {

	// Use this for initialization
	public virtual void Start () {
	
	}
	
	// Update is called once per frame
	public virtual void Update () {
	
	}

	[PunRPC]
	public virtual void attach (int id) {
		PhotonView parentView = PhotonView.Find (id);
		transform.parent = parentView.transform;
		// The local position is zeroed so the object sits exactly at the new parent's origin.
		transform.localPosition = Vector3.zero;
	}
}
