/*
 * For the local player's sniper, enables the scope camera and overlay while aim input is held and
 * hides them otherwise.
 */
using System;
using UnityEngine;

[Serializable]
public class Scoper : Photon.MonoBehaviour
{
	public Texture BackRoundScope;
	public Texture texScope;
	public Camera scopeCam;
	public bool enableAim;
	public bool isSniper;
	public GameObject ScopeCanv;

	public virtual void Start ()
	{
	}

	public virtual void Update ()
	{
		if (GetComponent<PhotonView>().isMine)
		{
			// This block runs only while ScopeCanv is unset, so the sniper tag is checked once.
			if (!ScopeCanv)
			{
				ScopeCanv = GameObject.Find("ScopeDraw");
				if (gameObject.tag == "isSniper")
					isSniper = true;
				if (TouchControls.OpenScop && isSniper)
					ScopeCanv.SetActive(true);
			}
			enableAim = TouchControls.RightClickedPressed;
		}
	}

	public virtual void OnGUI ()
	{
		if (!GetComponent<PhotonView>().isMine)
			return;
		if (enableAim && isSniper)
		{
			Debug.Log(Screen.width + ", " + Screen.height);
			// The rect spans the whole screen, so x and y work out to (width - width) / 2 = 0.
			Rect screenPos = new Rect(0, 0, Screen.width, Screen.height);
			screenPos.x = (Screen.width - screenPos.width) / 2;
			screenPos.y = (Screen.height - screenPos.height) / 2;
			scopeCam.enabled = true;
			ScopeCanv.SetActive(true);
			scopeCam.pixelRect = screenPos;
		}
		else
		{
			scopeCam.enabled = false;
			ScopeCanv.SetActive(false);
		}
	}
}
