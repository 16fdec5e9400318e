/*
 * Shows the first flag's owner as an icon: Red uses index 0, None 1 and Blue 2; any other value
 * leaves the sprite unchanged.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Image = UnityEngine.UI.Image;

[Serializable]
public class SetConqSign : MonoBehaviour
{
	public Sprite[] FlagIcons;
	public Transform TheFlag;

	public virtual void Start ()
	{
	}

	public virtual void Update ()
	{
		FlagFunction Flag1 = TheFlag.GetComponent<FlagFunction>();
		if (Flag1.ConqueredTeam == "Blue")
		{
			GetComponent<Image>().sprite = FlagIcons[2];
		}
		if (Flag1.ConqueredTeam == "Red")
		{
			GetComponent<Image>().sprite = FlagIcons[0];
		}
		if (Flag1.ConqueredTeam == "None")
		{
			GetComponent<Image>().sprite = FlagIcons[1];
		}
	}
}
