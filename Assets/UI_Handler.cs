/*
 * Opens and closes menu panels by toggling their GameObjects. The methods are public and take no
 * arguments, so they can be bound to UI button events. Only closing the server browser does more
 * than toggle one panel.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Text = UnityEngine.UI.Text;

[Serializable]
public class UI_Handler : Photon.MonoBehaviour
{
	public GameObject Stats_Window;
	public GameObject ServerBrowser_Canvas;
	public Text[] PlayerStuts;
	public GameObject Options_Window;
	public GameObject Help_window;
	public GameObject About_Window;
	public GameObject ServerBrowserLoading;

	public virtual void OpenWindow_Stats ()
	{
		Stats_Window.SetActive(true);
	}

	public virtual void CloseWindow_Stats ()
	{
		Stats_Window.SetActive(false);
	}

	public virtual void OpenWindow_ServerBrowser ()
	{
		ServerBrowser_Canvas.SetActive(true);
	}

	/// <summary>
	/// Shows the loading panel before hiding the browser and leaving Photon, so the loading view is
	/// active when the connection drops.
	/// </summary>
	public virtual void CloseWindow_ServerBrowser ()
	{
		ServerBrowserLoading.SetActive(true);
		ServerBrowser_Canvas.SetActive(false);
		PhotonNetwork.Disconnect();
	}

	public virtual void OpenOptions_Window ()
	{
		Options_Window.SetActive(true);
	}

	public virtual void CloseOptions_Window ()
	{
		Options_Window.SetActive(false);
	}

	public virtual void OpenHelp_Window ()
	{
		Help_window.SetActive(true);
	}

	public virtual void CloseHelp_Window ()
	{
		Help_window.SetActive(false);
	}

	public virtual void OpenAbout_Window ()
	{
		About_Window.SetActive(true);
	}

	public virtual void CloseAbout_Window ()
	{
		About_Window.SetActive(false);
	}
}
