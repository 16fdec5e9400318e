/*
 * While the "isPlayerAnswering" preference is 1, the owning client turns this object about its y
 * axis by horizontal mouse movement.
 */
using UnityEngine;

[System.Serializable]
public class rotateC : Photon.MonoBehaviour {
	public float speed = 50.0f;

	public virtual void Update () {
		if(PlayerPrefs.GetInt("isPlayerAnswering") == 1 && GetComponent<PhotonView>().isMine)
		transform.Rotate(new Vector3 (0,Input.GetAxis("Mouse X"),0), Time.deltaTime * 200);
	}

}
