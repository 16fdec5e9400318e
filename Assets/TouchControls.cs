using System;
using UnityEngine;

[Serializable]
public class TouchControls : MonoBehaviour
{
	// Set by the on-screen buttons; fire and aim while held, the others by one press until read.
	public static bool Fire1Pressed;
	public static bool RightClickedPressed;
	public static bool OpenScop;
	public static bool is_G_Pressed;
	public static bool is_G2_Pressed;
	public static bool is_G3_Pressed;

	public void FireButtonDown()
	{
		Fire1Pressed = true;
	}

	public void FireButtonUp()
	{
		Fire1Pressed = false;
	}

	public void AimButtonDown()
	{
		RightClickedPressed = true;
	}

	public void AimButtonUp()
	{
		RightClickedPressed = false;
	}

	public void ScopeButton()
	{
		OpenScop = true;
	}

	public void GButton()
	{
		is_G_Pressed = true;
	}

	public void G2Button()
	{
		is_G2_Pressed = true;
	}

	public void G3Button()
	{
		is_G3_Pressed = true;
	}
}
