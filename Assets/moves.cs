/*
 * A component that does nothing, because its Start and Update are empty.
 */
using UnityEngine;

[System.Serializable]
public class moves : MonoBehaviour {
	
	
	public virtual void Start () {
		
	}
	
	// Update is called once per frame
	public virtual void Update () {
		
	}
}
