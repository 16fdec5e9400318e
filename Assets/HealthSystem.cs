/*
 * Starts health at 100, lowers it when bullet-tagged triggers enter, and shows it on the scene's
 * HealthSlider.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class HealthSystem : MonoBehaviour
{
	public float HealthValue;
	public int[] BulletDamages;
	public Slider HealthBarS;

	public virtual void Start ()
	{
		HealthValue = 100;
		HealthBarS = GameObject.Find("HealthSlider").GetComponent<Slider>();
	}

	public virtual void OnTriggerEnter (Collider other)
	{
		if (other.gameObject.tag == "Bullet")
		{
			// The integer Range excludes its maximum, so any entry can be picked; an empty array
			// makes the lookup throw.
			int damageIndex = UnityEngine.Random.Range(0, BulletDamages.Length);
			HealthValue -= BulletDamages[damageIndex];
			HealthBarS.value = HealthValue;
		}

		if (other.gameObject.tag == "CalBullet")
		{
			HealthValue = 0;
			HealthBarS.value = HealthValue;
		}
	}
}
