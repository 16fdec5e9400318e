/*
 * Drives a login and registration screen against a web server, and keeps the remember-email and
 * auto-login toggles mirrored in PlayerPrefs as "ON" or "OFF" strings. Awake restores the saved
 * toggles and fields and may start a login at once. Update writes toggle changes back each frame
 * and copies ServerMessage into OutPutField, so the coroutines only need to set ServerMessage.
 * Registration fetches a country string once, then sends the form as a query. A login reply
 * containing "TrueLogin" is split on commas, and its first ten fields are stored by RemMe, which
 * loads scene 2 unless the account is flagged banned.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class Mysql : MonoBehaviour
{
	public string myversion = "2.1.0";

	public string email = string.Empty;

	public string password = string.Empty;

	public string nickname = string.Empty;

	public string country = string.Empty;

	public string Email = string.Empty;

	public string Password = string.Empty;

	public string NickName = string.Empty;

	public string RememberValue = string.Empty;

	public string RememberAuto = string.Empty;

	public bool toggleTxt;

	public int Register;

	public int MainLogin = 1;

	public WWW myExtIPWWW;

	public string myExtIP;

	public string ServerMessage = string.Empty;

	public int CheckCon;

	public PlayerPrefs AccountStore;

	public Text EmailField;

	public Text PasswordField;

	public Text r_EmailField;

	public Text r_PasswordField;

	public Text r_NickNameField;

	public Text OutPutField;

	public InputField Set_EmailField;

	public InputField Set_PassField;

	public Toggle RememberEmail;

	public Toggle Autologin;

	public GameObject LoginCanvas;

	public GameObject RegisterCanvas;

	public WWW hs_post;

	public WWW loginP;

	public string[] strArr;

	/// <summary>
	/// Fetches text from the server into myExtIP; RegisterUser later sends it, trimmed, as the
	/// country value.
	/// </summary>
	public IEnumerator CheckIP()
	{
		myExtIPWWW = new WWW("http://wf.game-server.example/getip.php");
		if (myExtIPWWW == null)
		{
			yield break;
		}
		yield return myExtIPWWW;
		myExtIP = myExtIPWWW.data;
	}

	public void Awake()
	{
		email = PlayerPrefs.GetString("Email");
		password = PlayerPrefs.GetString("password");
		ServerMessage = "Welcome !";
		RememberValue = PlayerPrefs.GetString("RememberToggle");
		// Only the exact strings "ON" and "OFF" change the toggle; a missing key reads as empty
		// and leaves the toggle as set in the scene.
		if (RememberValue == "ON")
		{
			RememberEmail.isOn = true;
		}
		if (RememberValue == "OFF")
		{
			RememberEmail.isOn = false;
		}
		RememberAuto = PlayerPrefs.GetString("AutoLogin");
		if (RememberAuto == "ON")
		{
			Autologin.isOn = true;
			UnityEngine.Debug.Log("ZzZ" + PlayerPrefs.GetString("AutoLogin"));
		}
		if (RememberAuto == "OFF")
		{
			Autologin.isOn = false;
			UnityEngine.Debug.Log("LlL" + PlayerPrefs.GetString("AutoLogin"));
		}
		// Runs after the toggles are restored, so the saved email and password fill in only when
		// remember is on.
		if (RememberEmail.isOn)
		{
			Set_EmailField.text = PlayerPrefs.GetString("Email");
			Set_PassField.text = PlayerPrefs.GetString("AccPass");
		}
		// Login starts here in Awake, before the first Update has written any toggle state back to
		// PlayerPrefs.
		if (Autologin.isOn)
		{
			AttemptLogin();
		}
	}

	public void Update()
	{
		// Each write is guarded by a comparison, so PlayerPrefs is set only when a toggle differs
		// from the stored string.
		if (RememberEmail.isOn && PlayerPrefs.GetString("RememberToggle") != "ON")
		{
			PlayerPrefs.SetString("RememberToggle", "ON");
		}
		if (!RememberEmail.isOn && PlayerPrefs.GetString("RememberToggle") != "OFF")
		{
			PlayerPrefs.SetString("RememberToggle", "OFF");
		}
		if (Autologin.isOn && PlayerPrefs.GetString("AutoLogin") != "ON")
		{
			PlayerPrefs.SetString("AutoLogin", "ON");
			UnityEngine.Debug.Log("bb" + PlayerPrefs.GetString("AutoLogin"));
		}
		if (!Autologin.isOn && PlayerPrefs.GetString("AutoLogin") != "OFF")
		{
			UnityEngine.Debug.Log("AA");
			PlayerPrefs.SetString("AutoLogin", "OFF");
		}
		// A registration reply containing "GoodY" is replaced by a success text, so this branch
		// runs once per reply; the just-registered Email and Password are then copied into the
		// login inputs.
		if (ServerMessage.Contains("GoodY"))
		{
			ServerMessage = "You have registered successfully";
			OutPutField.color = new Color(0f, 255f, 0f);
			SwitchToLogin();
			Set_EmailField.text = Email;
			Set_PassField.text = Password;
		}
		OutPutField.text = ServerMessage;
	}

	public void SwitchToLogin()
	{
		LoginCanvas.SetActive(true);
		RegisterCanvas.SetActive(false);
	}

	public void SwitchToRegister()
	{
		LoginCanvas.SetActive(false);
		RegisterCanvas.SetActive(true);
	}

	public void NewRegister()
	{
		StartCoroutine(RegisterUser());
	}

	public IEnumerator RegisterUser()
	{
		Email = r_EmailField.text.Trim();
		Password = r_PasswordField.text.Trim();
		NickName = r_NickNameField.text.Trim();
		// CheckCon makes the country lookup happen only on the first registration in this
		// component's life; later attempts reuse myExtIP.
		if (CheckCon == 0)
		{
			StartCoroutine(CheckIP());
			ServerMessage = "Plaese Wait ... Getting Your Country! ";
			OutPutField.color = new Color(255/255f, 102/255f, 0f);
			yield return StartCoroutine(CheckIP());
			CheckCon = 1;
		}
		string countryCode = myExtIP.Trim();
		hs_post = new WWW("http://wf.game-server.example/index.php/?nickname=" + WWW.EscapeURL(NickName) + "&email=" + WWW.EscapeURL(Email) + "&password=" + WWW.EscapeURL(Password) + "&country=" + WWW.EscapeURL(countryCode));
		UnityEngine.Debug.Log(hs_post.uploadProgress);
		ServerMessage = "Plaese Wait ... Sending Your Informatin!";
		OutPutField.color = new Color(255/255f, 102/255f, 0f);
		yield return hs_post;
		ServerMessage = hs_post.text;
		OutPutField.color = new Color(255f, 0f, 0f);
	}

	public IEnumerator NewLogin()
	{
		email = EmailField.text.Trim();
		password = PasswordField.text.Trim();
		myversion = "2.1.0";
		loginP = new WWW("http://wf.game-server.example/login.php?email=" + WWW.EscapeURL(email) + "&password=" + WWW.EscapeURL(password) + "&checkversion=" + myversion + "&secureid=SECURE_ID_PLACEHOLDER");
		yield return loginP;
		ServerMessage = loginP.text;
		OutPutField.color = new Color(255f, 0f, 0f);
		// The reply is comma-separated, and fields 0 to 9 go in order to account id, money,
		// country, nickname, kills, games won, deaths, games lost, correct answers and ban flag; a
		// reply with fewer than ten fields throws when indexed.
		if (loginP.text.Contains("TrueLogin"))
		{
			strArr = loginP.text.Split(',');
			UnityEngine.Debug.Log(strArr[8] + PlayerPrefs.GetString("accountid"));
			ServerMessage = "Loading please wait ...";
			OutPutField.color = new Color(0f, 255f, 0f);
			RemMe(email, password, strArr[0], strArr[1], strArr[2], strArr[3], strArr[4], strArr[5], strArr[6], strArr[7], strArr[8], strArr[9]);
		}
	}

	/// <summary>
	/// The coroutine runs until it yields on the request, and only after that is the waiting text
	/// set; the reply later overwrites this text.
	/// </summary>
	public void AttemptLogin()
	{
		StartCoroutine(NewLogin());
		ServerMessage = "Attempting to Login";
		OutPutField.color = new Color(255/255f, 102/255f, 0f);
	}

	/// <summary>
	/// Kills and deaths are each stored under two keys, score_kill/AllKills and
	/// score_death/AllDeath.
	/// </summary>
	public void RemMe(string emaila, string passworda, string accid, string money, string country, string nickname, string score_kill, string games_won, string score_death, string game_lost, string answer_correct, string isBanned)
	{
		ServerMessage = "Update information account....";
		PlayerPrefs.SetString("Email", emaila);
		PlayerPrefs.SetString("AccPass", RememberEmail.isOn ? password : string.Empty);
		PlayerPrefs.SetString("accountid", accid);
		PlayerPrefs.SetString("nickname", nickname);
		PlayerPrefs.SetString("country", country);
		PlayerPrefs.SetString("score_kill", score_kill);
		PlayerPrefs.SetString("score_death", score_death);
		PlayerPrefs.SetString("AllKills", score_kill);
		PlayerPrefs.SetString("AllDeath", score_death);
		PlayerPrefs.SetString("games_won", games_won);
		PlayerPrefs.SetString("game_lost", game_lost);
		PlayerPrefs.SetString("answer_correct", answer_correct);
		PlayerPrefs.SetString("money", money);
		PlayerPrefs.SetString("isBanned", isBanned);
		// Only the exact string "0" counts as not banned; any other value, including empty, shows
		// the banned message and stays on this screen.
		if (isBanned == "0")
		{
			Application.LoadLevel(2);
			return;
		}
		ServerMessage = "This Account is Banned!";
		OutPutField.color = new Color(255f, 0f, 0f);
	}
}
