using UnityEngine;

[System.Serializable]
public class bulletinfo : MonoBehaviour {
	public string owner;
	public virtual void Start () {
	
	}
	public virtual void Update () {
		Debug.Log ("OW : " + owner);
	}
}
