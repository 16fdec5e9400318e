/*
 * Teleports any collider that enters this trigger to one fixed world position, without checking
 * what entered.
 */
using UnityEngine;

[System.Serializable]
public class enterable_haram : MonoBehaviour {

	// Use this for initialization
	public virtual void Start () {
	
	}
	
	// Update is called once per frame
	public virtual void Update () {
	
	}
	
	public virtual void OnTriggerEnter (Collider other)
	{
		
		other.transform.position = new Vector3 (-37.55f, -51.34f, 9944.55f);
		
		
	}
}
