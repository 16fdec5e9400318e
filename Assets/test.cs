/*
 * Halves the playback speed of every animation state on this object's Animation component when
 * Start runs.
 */
using UnityEngine;
using UnityScript.Lang;

[System.Serializable]
public class test : MonoBehaviour {
		public Animation anim;
			
			
	public virtual void Start ()
	{
		anim = GetComponent<Animation> ();
		foreach (AnimationState state in anim) {
		
			state.speed = 0.5f;
		}
	
	}
	
	public virtual void Main () {

	}
}
