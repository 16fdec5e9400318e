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
		PhotonView photonView2 = PhotonView.Find (id);
		transform.parent = (Transform)((Component)photonView2).GetComponent (typeof(Transform));
		transform.localPosition = new Vector3 (0, 0, 0);
	}
}
