/*
 * Teleports any collider that enters this trigger to one fixed world position, without checking
 * what entered.
 */
using UnityEngine;

[System.Serializable]
public class innerHaram_Exit : MonoBehaviour {

	// Use this for initialization
	public virtual void Start () {
	
	}
	
	// Update is called once per frame
	public virtual void Update () {
	
	}

	public virtual void OnTriggerEnter (Collider other)
	{
		
		other.transform.position = new Vector3 (-31.26f, -10.63f, 95.7f);
		
		
	}
}
