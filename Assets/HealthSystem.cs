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
		HealthBarS = (Slider)GameObject.Find("HealthSlider").GetComponent(typeof(Slider));
	}

	public virtual void OnTriggerEnter (Collider other)
	{
		if (other.gameObject.tag == "Bullet")
		{
			int Alea;
			Alea = 0;
			Alea = UnityEngine.Random.Range(0, BulletDamages.Length);
			HealthValue -= BulletDamages[Alea];
			HealthBarS.value = HealthValue;
		}

		if (other.gameObject.tag == "CalBullet")
		{
			HealthValue = 0;
			HealthBarS.value = HealthValue;
		}
	}
}
