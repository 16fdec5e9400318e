/*
 * Tracks the local player's kills, deaths and money during a match and shows the kill count on the
 * "ScoreKill" text. When the player leaves the room, the owning client saves this match's kills
 * and deaths to PlayerPrefs, adds them to the stored lifetime totals and reads the stored win and
 * loss counts. It then sends all of these values to a remote score service over WWW and logs the
 * reply.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class information : Photon.MonoBehaviour {
	
	public string nickname;
	
	public int Score_Kill;
	public float Money;
	public int Score_Death;
	public int GameWons;
	public int GameLoses;
	public UnityEngine.UI.Text ScoreBar;
	public WWW getAccount;
	public WWW setGame;
	public int dedesd;
	public int askdks;
	public int dlcfdr;
	public int AllKills;
	public int AllDeath;

	

	
	// Use this for initialization
	public virtual void Awake () {
		if (GetComponent<PhotonView>().isMine) {
			nickname = PlayerPrefs.GetString ("nickname");
			
			Score_Kill = 0;
			Score_Death = 0;
			Money = 0;
		}
	}
	public virtual void Start () {
	
	}
	
	// Update is called once per frame
	public virtual void Update () {
		if (GetComponent<PhotonView>().isMine) {

			if(!ScoreBar)
		      ScoreBar = GameObject.Find ("ScoreKill").GetComponent<UnityEngine.UI.Text>();
			ScoreBar.text = "Kill : "+Score_Kill;

		}
	}
	
	public virtual System.Collections.IEnumerator OnLeftRoom ()
	{
		if (!GetComponent<PhotonView>().isMine)
			yield break;
		// Death, win and loss counts are copied before GameWons and GameLoses are overwritten from
		// PlayerPrefs below.
		dedesd = Score_Death;
		askdks = GameWons;
		dlcfdr = GameLoses;
		
		
		Debug.Log(askdks);
		PlayerPrefs.SetString ("score_kill", Score_Kill.ToString ());
		PlayerPrefs.SetString ("score_death", Score_Death.ToString ());
		GameWons = int.Parse(PlayerPrefs.GetString("games_won"));
		GameLoses = int.Parse(PlayerPrefs.GetString("game_lost"));


		// Lifetime totals are kept as strings; for example, a stored "12" plus 3 kills this match
		// is saved as "15".
		AllKills = int.Parse(PlayerPrefs.GetString("AllKills")) + Score_Kill;
		AllDeath = int.Parse(PlayerPrefs.GetString("AllDeath")) + Score_Death;

		PlayerPrefs.SetString ("AllKills", AllKills.ToString ());
		PlayerPrefs.SetString ("AllDeath", AllDeath.ToString ());
		

		getAccount = new WWW("http://scores.example/setscore.php?nickname="+WWW.EscapeURL(nickname ?? "")+"&score="+Score_Kill+"&death="+Score_Death+"&won="+GameWons+"&lost="+GameLoses+"&money="+Money+"&secureid=YOUR_SECURE_ID");
		// The coroutine waits here until the request finishes, and only then logs the response
		// text.
		yield return getAccount;
		
		Debug.Log ("gfg" + getAccount.text);

		
	}

	public virtual void OnPhotonJoinRoomFailed (object[] codeAndMsg)
	{
		
		Debug.Log ("X");
	}
}
