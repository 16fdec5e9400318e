/*
 * Shows Flag2's owner as an icon (Red 0, None 1, Blue 2), finding the flag by name every frame.
 */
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
		FlagFunction2 Flag2 = TheFlag.GetComponent<FlagFunction2>();
		if (Flag2.ConqueredTeam == "Blue")
		{
			GetComponent<Image>().sprite = FlagIcons[2];
		}
		if (Flag2.ConqueredTeam == "Red")
		{
			GetComponent<Image>().sprite = FlagIcons[0];
		}
		if (Flag2.ConqueredTeam == "None")
		{
			GetComponent<Image>().sprite = FlagIcons[1];
		}
	}
}
