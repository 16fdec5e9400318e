/*
 * For the owning player, spawns the networked weapon prefab saved in PlayerPrefs and parents it
 * under this player on all clients.
 */
using System;
using UnityEngine;

[Serializable]
public class WeaponEquip : Photon.MonoBehaviour
{
	public GameObject[] Weps;
	public GameObject xo;

	public virtual void Start ()
	{
		int i = PlayerPrefs.GetInt("Player Wepoan");
		if (GetComponent<PhotonView>().isMine)
		{
			xo = PhotonNetwork.Instantiate(Weps[i].name, new Vector3(0, 1, 0), Quaternion.identity, 0);
			// Buffered, so clients that join later also run attach with the owner's view id.
			xo.GetComponent<PhotonView>().RPC("attach", PhotonTargets.AllBuffered, GetComponent<PhotonView>().viewID);
		}
	}

	[PunRPC]
	public virtual void attach (int id)
	{
		PhotonView Parent = PhotonView.Find(id);
		xo.transform.parent = Parent.transform;
	}
}
