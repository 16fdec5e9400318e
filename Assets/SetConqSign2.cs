using System;
using UnityEngine;
using Image = UnityEngine.UI.Image;

[Serializable]
public class SetConqSign2 : MonoBehaviour
{
	public Sprite[] FlagIcons;
	public Transform TheFlag;

	public virtual void Start ()
	{
	}

	public virtual void Update ()
	{
		TheFlag = GameObject.Find("Flag2").transform;
		FlagFunction2 Flag1 = (FlagFunction2)((Component)TheFlag).GetComponent(typeof(FlagFunction2));
		if (Flag1.ConqueredTeam == "Blue")
		{
			((Image)GetComponent(typeof(Image))).sprite = FlagIcons[2];
		}
		if (Flag1.ConqueredTeam == "Red")
		{
			((Image)GetComponent(typeof(Image))).sprite = FlagIcons[0];
		}
		if (Flag1.ConqueredTeam == "None")
		{
			((Image)GetComponent(typeof(Image))).sprite = FlagIcons[1];
		}
	}
}
