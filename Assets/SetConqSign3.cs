/*
 * Shows Flag3's owner as an icon (Red 0, None 1, Blue 2), finding the flag by name every frame.
 */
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
		FlagFunction3 Flag3 = TheFlag.GetComponent<FlagFunction3>();
		if (Flag3.ConqueredTeam == "Blue")
		{
			GetComponent<Image>().sprite = FlagIcons[2];
		}
		if (Flag3.ConqueredTeam == "Red")
		{
			GetComponent<Image>().sprite = FlagIcons[0];
		}
		if (Flag3.ConqueredTeam == "None")
		{
			GetComponent<Image>().sprite = FlagIcons[1];
		}
	}
}
