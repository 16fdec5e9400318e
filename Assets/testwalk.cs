/*
 * Keeps position and rotation in sync over Photon. The owner copies its transform into getPos and
 * getRot every physics tick and writes them in OnPhotonSerializeView, while remote copies read
 * those values and ease toward them. Awake also sets 20 sends per second, turns off vsync and caps
 * the frame rate at 40.
 */
using UnityEngine;

[System.Serializable]
public class testwalk : Photon.MonoBehaviour {
	public Vector3 getPos;
	public Quaternion getRot;

	public virtual void Awake () {
		PhotonNetwork.sendRate = 20;
		QualitySettings.vSyncCount = 0;
		Application.targetFrameRate = 40;
	}

	public virtual void Start () {
	
	}
	public virtual void FixedUpdate () {
		if (!GetComponent<PhotonView>().isMine) {
			// Remote copies ease toward the target instead of snapping: at a 0.02 s step, position
			// closes 54% of the gap each tick and rotation 90%.
			transform.position = Vector3.Lerp (transform.position, getPos, Time.deltaTime * 27f);
			transform.rotation = Quaternion.Lerp (transform.rotation, getRot, Time.deltaTime * 45f);
		}
		if (GetComponent<PhotonView>().isMine) {
			getPos = transform.position;
			getRot = transform.rotation;
		}
	}
	public virtual void OnPhotonSerializeView(PhotonStream stream, PhotonMessageInfo info){
		if (stream.isWriting){
			stream.Serialize (ref getPos);
			stream.Serialize (ref getRot);
		}else{
			// Values must be read in the order they were written, position first and then
			// rotation.
			Vector3 gPos = default(Vector3);
			Quaternion gRot = default(Quaternion);
			stream.Serialize(ref gPos);
			stream.Serialize(ref gRot);
			getPos = gPos;
			getRot = gRot;
		}
	}

}
