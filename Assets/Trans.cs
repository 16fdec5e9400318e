/*
 * Serializable component whose Start and Update do nothing.
 */
using System;
using UnityEngine;

[Serializable]
public class Trans : MonoBehaviour
{
	public virtual void Start ()
	{
	}

	public virtual void Update ()
	{
	}
}
