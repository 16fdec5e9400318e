using System;
using UnityEngine;
using UnityEngine.UI;
using Image = UnityEngine.UI.Image;

[Serializable]
public class SetConqSign3 : MonoBehaviour
{
	public Sprite[] FlagIcons;
	public Transform TheFlag;

	public virtual void Start ()
	{
	}

	public virtual void Update ()
	{
		TheFlag = GameObject.Find("Flag3").transform;
		FlagFunction3 Flag1 = (FlagFunction3)((Component)TheFlag).GetComponent(typeof(FlagFunction3));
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
