/*
 * On start, moves the object tagged SphereStock under WeaponShoulderEquip.
 */
using System;
using UnityEngine;

[Serializable]
public class WeaponEquip1 : MonoBehaviour
{
	public Transform hat;

	public virtual void Start ()
	{
		hat = GameObject.FindGameObjectWithTag("SphereStock").transform;
		attach();
	}

	public virtual void attach ()
	{
		hat.parent = GameObject.Find("WeaponShoulderEquip").transform;
		// Zeroing localPosition after reparenting puts the object at the mount's origin.
		hat.localPosition = Vector3.zero;
	}

	public virtual void Update ()
	{
	}
}
