using System;
using UnityEngine;

[Serializable]
public class AnimTest : MonoBehaviour
{
	// Set by NetworkManager.Notf while a join notice shows.
	public static bool AnimOn;

	public virtual void Update ()
	{
		GetComponent<Animator>().SetBool("AnimOn", AnimOn);
	}
}
