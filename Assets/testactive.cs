/*
 * Deactivates its own GameObject as soon as Start runs.
 */
using UnityEngine;

[System.Serializable]
public class testactive : MonoBehaviour {
	public virtual void Start () {
		gameObject.SetActive (false);
	}
	
	// Update is called once per frame
	public virtual void Update () {
	
	}

	public virtual void Main () {

	}
}
