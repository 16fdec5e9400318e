/*
 * Serializable component whose Start and Update do nothing.
 */
using System;
using UnityEngine;

[Serializable]
public class WF_Scoper : MonoBehaviour
{
	public virtual void Start ()
	{
	}

	public virtual void Update ()
	{
	}
}
