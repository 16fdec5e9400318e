/*
 * Drives the menus and multiplayer flow of a Photon game. It connects to Photon and treats the
 * lobby as one joinable server, then joins or creates the single room "RoomGF". Once in the room
 * the player picks a team and spawns a networked player prefab. The team choice is kept in the
 * PlayerPrefs key "myTeam": Awake and JoinServer reset it to 0, SetTeam writes it, Update reopens
 * the team picker while it is 0, and spawn reads it. A high-score panel pages through five rows at
 * a time fetched from a score server, with NextNumT as the requested page and rankingnum driving
 * the rank labels, and on disconnect the stored kill, win and loss figures are sent back to that
 * server.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

[System.Serializable]
public class NetworkManager : Photon.MonoBehaviour
{
	/// <summary>
	/// Canv is the main menu, and most handlers check whether it is active to decide which screen
	/// is showing.
	/// </summary>
	public GameObject BrowserLoadScreen, Canv, ServerBrowser, HighScores, WorldMap, map1, BluePlayer, RedPlayer, ImgLoad, cameraX, GUIPlayer;
	public int theTeam;
	public GameObject TeamObject;
	/// <summary>
	/// Stays null until OnJoinedLobby fills it, which lets ConnectToServer tell "not yet in the
	/// lobby" apart from "no such server".
	/// </summary>
	public HostData[] hostlist;
	/// <summary>
	/// spawn picks an index from 0 to 8, so at least nine spawn points must be assigned.
	/// </summary>
	public Transform[] SpawnPoints;
	public int SpawnNum;
	/// <summary>
	/// UpdateLocalState fills PlayerStuts in reverse order: index 0 kills, 1 deaths, 2 wins, 3
	/// losses, 4 nickname.
	/// </summary>
	public Text[] serverslist, PlayerStuts;
	/// <summary>
	/// A sprite is picked when its name contains a lowercased, trimmed text, and Contains is
	/// case-sensitive, so a sprite only matches if its name holds that text in lowercase.
	/// </summary>
	public Sprite[] Countery;
	public Text nickone = null;
	public Image counone = null;
	public Text Killone = null;
	public Text Deathone = null;
	public Text Wonone = null;
	public Text Lostone = null;
	public Text nicktwo = null;
	public Image countwo = null;
	public Text Killtwo = null;
	public Text Deathtwo = null;
	public Text Wontwo = null;
	public Text Losttwo = null;
	public Text nickthree = null;
	public Image counhtree = null;
	public Text Killhtree = null;
	public Text Deaththree = null;
	public Text Wonthree = null;
	public Text Lostthree = null;
	public Text nickfour = null;
	public Image counfour = null;
	public Text Killfour = null;
	public Text Deathfour = null;
	public Text Wonfour = null;
	public Text Lostfour = null;
	public Text nickfive = null;
	public Image counfive = null;
	public Text Killfive = null;
	public Text Deathfive = null;
	public Text Wonfive = null;
	public Text Lostfive = null;
	/// <summary>
	/// Number of the five-row page shown; its rank labels run from (rankingnum*5)-4 to
	/// rankingnum*5.
	/// </summary>
	public int rankingnum = 1;
	public Text numone, numtwo, numthree, numfour, numfive;
	public WWW hs_post;
	/// <summary>
	/// Last score-server reply split on commas. Each displayed row takes six consecutive entries:
	/// nickname, a value matched against Countery, kills, deaths, won and lost. A full page
	/// therefore needs at least 30 entries.
	/// </summary>
	public string[] strArr;
	/// <summary>
	/// Page number sent as the gets parameter; it is set to 1 whenever the panel opens.
	/// </summary>
	public int NextNumT;
	public bool isInLobby;
	public Image mycoun;
	public Text inJoinNotf, WarnTeamT;
	public AudioSource MenMusic;
	public WWW getAccount, setGame;
	/// <summary>
	/// Clearing the team at startup makes Update show the team picker once a room is joined.
	/// </summary>
	public virtual void Awake() 
	{
		PlayerPrefs.SetInt("myTeam" , 0);
	}
	/// <summary>
	/// Shows the stored local profile. The flag becomes the last Countery entry whose name contains
	/// the stored country text, and mycoun keeps its previous sprite if nothing matches.
	/// </summary>
	public virtual void UpdateLocalState () {
		for (var i=0; i<Countery.Length; i++) 
		{
			if(Countery[i].name.Contains(PlayerPrefs.GetString("country").ToLower().Trim()))
				mycoun.sprite = Countery[i];
		}
		PlayerStuts[4].text = PlayerPrefs.GetString("nickname");
		PlayerStuts[3].text = PlayerPrefs.GetString("game_lost");
		PlayerStuts[2].text = PlayerPrefs.GetString("games_won");
		PlayerStuts[1].text = PlayerPrefs.GetString("AllDeath");
		PlayerStuts[0].text = PlayerPrefs.GetString("AllKills");
	}
	/// <summary>
	/// Toggles the high-score panel. With the main menu hidden it only closes an open panel. With
	/// the menu shown it opens the panel, requests page 1 and fills all five rows once the request
	/// finishes.
	/// </summary>
	public virtual IEnumerator callTops () {
    	if(!Canv.active)
    	{
    		Debug.Log("XxX");
    		if(HighScores.active){
    			HighScores.SetActive(false);
		    	Canv.SetActive(true);
		    }
    	}
    	else
    	{
    		if(!HighScores.active){
			    NextNumT = 1;
				HighScores.SetActive(true);
				Canv.SetActive(false);
			    hs_post = new WWW("http://scores.example/getscores.php?gets=1");
			    // Yielding the WWW resumes the coroutine after the download completes, so strArr
			    // is parsed only then.
			    yield return hs_post;
			    strArr = hs_post.text.Split(',');

			    // The five rows' country entries sit at 1, 7, 13, 19 and 25; a later matching
			    // sprite overwrites an earlier one.
			    for (var i=0; i<Countery.Length; i++) {
					if(Countery[i].name.Contains(strArr[1].ToLower().Trim()))
						counone.sprite = Countery[i];
					if(Countery[i].name.Contains(strArr[13].ToLower().Trim()))
						counhtree.sprite = Countery[i];
					if(Countery[i].name.Contains(strArr[19].ToLower().Trim()))
						counfour.sprite = Countery[i];
					if(Countery[i].name.Contains(strArr[25].ToLower().Trim()))
						counfive.sprite = Countery[i];
					if(Countery[i].name.Contains(strArr[7].ToLower().Trim()))
						countwo.sprite = Countery[i];
				}

				// Opening the panel always restarts at page 1, so the labels read 1 to 5.
				rankingnum = 1;
				numone.text = ((rankingnum*5)-4).ToString();
				numtwo.text = ((rankingnum*5)-3).ToString();
				numthree.text = ((rankingnum*5)-2).ToString();
				numfour.text = ((rankingnum*5)-1).ToString();
				numfive.text = ((rankingnum*5)-0).ToString();
				// Row n, counted from 0, reads entries 6n to 6n+5; for the third row that is
				// nickname 12 and stats 14 to 17.
				nickone.text = strArr[0];
				Killone.text = strArr[2];
				Deathone.text = strArr[3];
				Wonone.text = strArr[4];
				Lostone.text = strArr[5];
				nicktwo.text = strArr[6];
				Killtwo.text = strArr[8];
				Deathtwo.text = strArr[9];
				Wontwo.text = strArr[10];
				Losttwo.text = strArr[11];
				nickthree.text = strArr[12];
				Killhtree.text = strArr[14];
				Deaththree.text = strArr[15];
				Wonthree.text = strArr[16];
				Lostthree.text = strArr[17];
				nickfour.text = strArr[18];
				Killfour.text = strArr[20];
				Deathfour.text = strArr[21];
				Wonfour.text = strArr[22];
				Lostfour.text = strArr[23];
				nickfive.text = strArr[24];
				Killfive.text = strArr[26];
				Deathfive.text = strArr[27];
				Wonfive.text = strArr[28];
				Lostfive.text = strArr[29];
				Debug.Log("XxX");
			}
    	}
	}
	public virtual void AttemptToJoinLobby()
	{
		Connect();
	}
	public virtual void Connect()
	{
		// Photon keeps clients with different game-version strings apart, so every build that
		// should meet must pass the same string.
		PhotonNetwork.ConnectUsingSettings("V1.0.4");
	}
	/// <summary>
	/// Photon callback run as a coroutine. The list gets exactly one entry, so ConnectToServer
	/// accepts only server number 0. The load screen is hidden one second later.
	/// </summary>
	public virtual IEnumerator OnJoinedLobby() 
	{
		isInLobby = true;
		hostlist = new HostData[] { new HostData() }; // the server this client is connected to
		yield return new WaitForSeconds(1);
		BrowserLoadScreen.SetActive(false);
	}
	public virtual void OnLeftLobby()
	{
		isInLobby = false;
	}
	public virtual void OnJoinedRoom()
	{
		CreatMap();
		// AllViaServer delivers the join notice to every client, this one included, in the order
		// the server relays it.
		GetComponent<PhotonView>().RPC("Notf", PhotonTargets.AllViaServer, PlayerPrefs.GetString("nickname"));
		HandleCanvas();
		TeamObject.SetActive(true);
	}
	/// <summary>
	/// Joining "RoomGF" fails while it does not exist, so the first client creates it and becomes
	/// its master client.
	/// </summary>
	public virtual void OnPhotonJoinRoomFailed()
	{
		PhotonNetwork.CreateRoom("RoomGF");
	}
	public virtual void OnPhotonRandomJoinFailed()
	{
	}

    /// <summary>
    /// Shows "&lt;name&gt; Joined The Server", sets AnimTest.AnimOn, and clears it again five
    /// seconds later.
    /// </summary>
    [PunRPC]
	public virtual IEnumerator Notf(string theMsg)
	{
		inJoinNotf.text = theMsg + " Joined The Server";
		AnimTest.AnimOn = true;
		yield return new WaitForSeconds(5);
		AnimTest.AnimOn = false;
	}
    /// <summary>
    /// Moves the high-score panel one page forward by fetching page NextNumT+1. A reply with at
    /// most one entry means there is no further page, so NextNumT is stepped back and the current
    /// rows stay.
    /// </summary>
    public virtual IEnumerator NextT()
    {
    	if(Canv.active)
    	{
    		Debug.Log("CLICK");
    		if(HighScores.active){
    			HighScores.SetActive(false);
		    	Canv.SetActive(true);
		    }
    	}
    	else
    	{
		    // Raised before the request so the URL carries the new page number.
		    NextNumT++;
		    hs_post = new WWW("http://scores.example/getscores.php?gets="+ NextNumT);
		    yield return hs_post;
		    strArr = hs_post.text.Split(',');
		    if(strArr.Length > 1)
		    {
		    	// All five flags are reset to Countery[120] first, so a row whose country matches
		    	// nothing does not keep the previous page's sprite.
		    	counone.sprite = Countery[120];
		    	counhtree.sprite = Countery[120];
				counfour.sprite = Countery[120];
				counfive.sprite = Countery[120];
				countwo.sprite = Countery[120];

				for (var i=0; i<Countery.Length; i++) {
					Debug.Log(Countery[i].name+":"+strArr[1].ToLower());
					if(Countery[i].name.Contains(strArr[1].ToLower().Trim()))
						counone.sprite = Countery[i];
					if(Countery[i].name.Contains(strArr[13].ToLower().Trim()))
						counhtree.sprite = Countery[i];
					if(Countery[i].name.Contains(strArr[19].ToLower().Trim()))
						counfour.sprite = Countery[i];
					if(Countery[i].name.Contains(strArr[25].ToLower().Trim()))
						counfive.sprite = Countery[i];
					if(Countery[i].name.Contains(strArr[7].ToLower().Trim()))
						countwo.sprite = Countery[i];
				}
				// Example: going from page 1 to page 2 sets rankingnum to 2, giving labels 6 to
				// 10.
				rankingnum++;
				numone.text = ((rankingnum*5)-4).ToString();
				numtwo.text = ((rankingnum*5)-3).ToString();
				numthree.text = ((rankingnum*5)-2).ToString();
				numfour.text = ((rankingnum*5)-1).ToString();
				numfive.text = ((rankingnum*5)-0).ToString();
				nickone.text = strArr[0];
				Killone.text = strArr[2];
				Deathone.text = strArr[3];
				Wonone.text = strArr[4];
				Lostone.text = strArr[5];
				nicktwo.text = strArr[6];
				Killtwo.text = strArr[8];
				Deathtwo.text = strArr[9];
				Wontwo.text = strArr[10];
				Losttwo.text = strArr[11];
				nickthree.text = strArr[12];
				Killhtree.text = strArr[14];
				Deaththree.text = strArr[15];
				Wonthree.text = strArr[16];
				Lostthree.text = strArr[17];
				nickfour.text = strArr[18];
				Killfour.text = strArr[20];
				Deathfour.text = strArr[21];
				Wonfour.text = strArr[22];
				Lostfour.text = strArr[23];
				nickfive.text = strArr[24];
				Killfive.text = strArr[26];
				Deathfive.text = strArr[27];
				Wonfive.text = strArr[28];
				Lostfive.text = strArr[29];
		    }
		    else{
		    	NextNumT--;
		    }
		}
	}
    /// <summary>
    /// Moves one page back. NextNumT is lowered first. If that reaches 0 it is set back to 1 and
    /// nothing is fetched; otherwise the earlier page is requested and shown.
    /// </summary>
    public virtual IEnumerator PrevT()
    {

		    NextNumT--;
		    if(NextNumT > 0)
		   	{
			    hs_post = new WWW("http://scores.example/getscores.php?gets="+ NextNumT);
			    yield return hs_post;
			    strArr = hs_post.text.Split(',');

		    	counone.sprite = Countery[120];
		    	counhtree.sprite = Countery[120];
				counfour.sprite = Countery[120];
				counfive.sprite = Countery[120];
				countwo.sprite = Countery[120];

				for (var i=0; i<Countery.Length; i++) {
					Debug.Log(Countery[i].name+":"+strArr[1].ToLower());
					if(Countery[i].name.Contains(strArr[1].ToLower().Trim()))
						counone.sprite = Countery[i];
					if(Countery[i].name.Contains(strArr[13].ToLower().Trim()))
						counhtree.sprite = Countery[i];
					if(Countery[i].name.Contains(strArr[19].ToLower().Trim()))
						counfour.sprite = Countery[i];
					if(Countery[i].name.Contains(strArr[25].ToLower().Trim()))
						counfive.sprite = Countery[i];
					if(Countery[i].name.Contains(strArr[7].ToLower().Trim()))
						countwo.sprite = Countery[i];
				}
				// rankingnum never drops below 1, so stepping back from page 2 returns the labels
				// to 1 to 5.
				if(rankingnum > 1) rankingnum--; else if(rankingnum < 1) rankingnum = 1;
				numone.text = ((rankingnum*5)-4).ToString();
				numtwo.text = ((rankingnum*5)-3).ToString();
				numthree.text = ((rankingnum*5)-2).ToString();
				numfour.text = ((rankingnum*5)-1).ToString();
				numfive.text = ((rankingnum*5)-0).ToString();
				nickone.text = strArr[0];
				Killone.text = strArr[2];
				Deathone.text = strArr[3];
				Wonone.text = strArr[4];
				Lostone.text = strArr[5];
				nicktwo.text = strArr[6];
				Killtwo.text = strArr[8];
				Deathtwo.text = strArr[9];
				Wontwo.text = strArr[10];
				Losttwo.text = strArr[11];
				nickthree.text = strArr[12];
				Killhtree.text = strArr[14];
				Deaththree.text = strArr[15];
				Wonthree.text = strArr[16];
				Lostthree.text = strArr[17];
				nickfour.text = strArr[18];
				Killfour.text = strArr[20];
				Deathfour.text = strArr[21];
				Wonfour.text = strArr[22];
				Lostfour.text = strArr[23];
				nickfive.text = strArr[24];
				Killfive.text = strArr[26];
				Deathfive.text = strArr[27];
				Wonfive.text = strArr[28];
				Lostfive.text = strArr[29];
		    }
		    else
		    {
		    	NextNumT = 1;
		    }

	}
    /// <summary>
    /// Button entry points; a method returning IEnumerator only runs when passed to StartCoroutine.
    /// </summary>
    public virtual void nexttops()
    {
    	StartCoroutine(NextT());
    }
    public virtual void prevtops()
    {
    	StartCoroutine(PrevT());
    }
    public virtual void tops()
    {
    	StartCoroutine(callTops());
    }
    /// <summary>
    /// Returns from the server browser to the main menu; nothing happens while the main menu is
    /// already visible.
    /// </summary>
    public virtual void BackToMenu()
    {
    	Debug.Log("CLICK");
    	if(!Canv.active)
    	{
    		if(ServerBrowser.active){
    			ServerBrowser.SetActive(false);
		    	Canv.SetActive(true);
		    }
    	}
    }
	public virtual void Start() 
	{
		// True only when not in any room, as on a fresh menu scene; the loading label is hidden
		// then.
		if (!PhotonNetwork.isNonMasterClientInRoom && !PhotonNetwork.isMasterClient) 
		{
			CreateCanvas();
			ImgLoad.SetActive(false);
		}
	}

    /// <summary>
    /// Accepts a team only if the balance check passes: team 1 needs BlueNum &lt;= RedNum, any
    /// other number needs RedNum &lt;= BlueNum. Objects tagged "Player" whose name contains "Blue"
    /// add to RedNum and all others add to BlueNum. Example: one such name and two others give
    /// RedNum 1 and BlueNum 2, so team 1 is refused and team 2 accepted. A refusal shows the
    /// warning and leaves the picker open.
    /// </summary>
    public virtual void SetTeam(int TeamNum) //Called from button 1(Red Team) 2(Blue team)
    {
    	int BlueNum = 0, RedNum = 0;
    	GameObject[] Plr = GameObject.FindGameObjectsWithTag("Player");
    	for(var i=0; i < Plr.Length; i++)
    	{
    		if(Plr[i].name.Contains("Blue"))
    			RedNum++;
    		else
    			BlueNum++;
    	}
    	if(TeamNum == 1) //Red team selected
    	{
    		if(BlueNum <= RedNum){
    			WarnTeamT.text = string.Empty;
    			PlayerPrefs.SetInt("myTeam" , TeamNum);
    			OnTeamSelect();
    		}else
    		{
    			WarnTeamT.text = "Teams aren't balanced, please choose the opposite team";
    			Debug.Log("Red > Blue");
    		}
    	}
    	else // blue team selected
    	{
    		if(RedNum <= BlueNum){
    			WarnTeamT.text = string.Empty;
    			PlayerPrefs.SetInt("myTeam" , TeamNum);
    			OnTeamSelect();
    		}else{
    			WarnTeamT.text = "Teams aren't balanced, please choose the opposite team";
    			Debug.Log("Blue > Red");
    		}

    	}
    }
    /// <summary>
    /// Photon callback on the client that created the room. Random.Range with ints excludes its
    /// maximum, so num is 1 or 2. The chosen map prefab is created as a scene object owned by the
    /// room rather than by this player.
    /// </summary>
    public virtual void OnCreatedRoom()
    { //Random made Room
		int num = Random.Range(1,3);
		if(num == 1)
			PhotonNetwork.InstantiateSceneObject("MapEgy", Vector3.zero, Quaternion.identity, 0, null);
		else if(num == 2)
			PhotonNetwork.InstantiateSceneObject("MapDebug", Vector3.zero, Quaternion.identity, 0, null);
    }
    /// <summary>
    /// Runs every frame. It stops this object's audio whenever the main menu is hidden. While in a
    /// room with no team chosen and no player HUD shown, it keeps the team picker visible.
    /// </summary>
    public virtual void Update() 
    {
	    	if(!Canv.active) 
	    	{
	    		GetComponent<AudioSource>().Stop();
	    	}
		if(!GUIPlayer.active)
		{
			if (PhotonNetwork.isNonMasterClientInRoom || PhotonNetwork.isMasterClient) {
		    	if(PlayerPrefs.GetInt("myTeam") == 0) //0 no Team selected
	    		{
	    			if(TeamObject.active == false)
	    				TeamObject.SetActive(true);
	    		}
    		}
    	}
	}
	/// <summary>
	/// Clears the team so the picker appears after joining, then joins "RoomGF"; if that join
	/// fails, OnPhotonJoinRoomFailed creates the room.
	/// </summary>
	public virtual void JoinServer (HostData HostList)
	{
		PlayerPrefs.SetInt("myTeam",0);
		PhotonNetwork.JoinRoom(  "RoomGF"  );
		ImgLoad.GetComponent<Text>().text = "Connecting...";
		ImgLoad.SetActive(true);
	}
	/// <summary>
	/// Example: with hostlist holding one entry, sernum 0 joins and sernum 1 shows "Offline Server
	/// ;(". Before the lobby is joined, hostlist is null and the label asks for another click.
	/// </summary>
	public virtual void ConnectToServer (int sernum)
	{
		ImgLoad.GetComponent<Text>().text = string.Empty;
		if(hostlist != null)
		{
			if(hostlist.Length > 0 && (hostlist.Length) > sernum){
				Debug.Log("lolo");
				JoinServer(hostlist[sernum]);
			}
			else{
			ImgLoad.SetActive(true);
				ImgLoad.GetComponent<Text>().text = "Offline Server ;(";
			}
		}
		else
		{
			ImgLoad.GetComponent<Text>().text = "Click Again!";
		}
	}
	/// <summary>
	/// Called once SetTeam accepts a team. Showing GUIPlayer first stops Update from reopening the
	/// picker, then the picker is hidden and the player spawns.
	/// </summary>
	public virtual void OnTeamSelect()
	{
		GUIPlayer.SetActive(true);
		if(TeamObject.active)
			TeamObject.SetActive(false);
		spawn();
	}
	/// <summary>
	/// Clears the server browser and main menu from view once inside a room.
	/// </summary>
	public virtual void HandleCanvas()
	{
		if(ServerBrowser.active == true)
		{
			ServerBrowser.SetActive(false);
		}
		if(Canv.active)
			Canv.SetActive(false);
		Debug.Log("Connected to server");
	}
	public virtual void CreatMap ()
	{
		if (GetComponent<PhotonView>().isMine)
		{
			var MapList = GameObject.FindGameObjectsWithTag ("spawnpoint");
		}
	}
	/// <summary>
	/// Spawns only while in a room and after a team is stored: team 1 uses RedPlayer and team 2
	/// BluePlayer, each at a random one of SpawnPoints 0 to 8. PhotonNetwork.Instantiate loads the
	/// prefab by name, so both prefabs must sit in a Resources folder.
	/// </summary>
	public virtual void spawn ()
	{
		if (PhotonNetwork.isNonMasterClientInRoom || PhotonNetwork.isMasterClient) {
			SpawnNum = Random.Range(0,9);
		    	if(PlayerPrefs.GetInt("myTeam") != 0)
		    	{
		    		if(Canv.active == true)
	    				Canv.SetActive(false); 
		    		if(PlayerPrefs.GetInt("myTeam")== 1 )
		    			PhotonNetwork.Instantiate(RedPlayer.name,SpawnPoints [SpawnNum].position,Quaternion.identity,0);
		    		if(PlayerPrefs.GetInt("myTeam")== 2 )
		    			PhotonNetwork.Instantiate(BluePlayer.name,SpawnPoints [SpawnNum].position,Quaternion.identity,0);
		    	}
		    }
	}
	public virtual void CreateCanvas ()
	{
	}
	/// <summary>
	/// Removes the departed player's buffered RPCs and networked objects so clients joining later
	/// do not receive them.
	/// </summary>
	public virtual void  OnPhotonPlayerDisconnected ( PhotonPlayer  player  ){ 
		Debug.Log ("Delete RPC");
		PhotonNetwork.RemoveRPCs(player); 
		PhotonNetwork.DestroyPlayerObjects(player);
	}
	public virtual void DisconnectFromServer()
	{
		PhotonNetwork.Disconnect();
	}
	/// <summary>
	/// Photon callback after disconnecting. It sends two URL-escaped requests in turn, the first
	/// with the kill score and the second with the won and lost counts. The second starts only
	/// after the first completes.
	/// </summary>
	public virtual IEnumerator OnDisconnectedFromPhoton()
	{
			getAccount = new WWW("http://scores.example/setscore.php?nickname="+WWW.EscapeURL(PlayerPrefs.GetString("nickname"))+"&score="+WWW.EscapeURL(PlayerPrefs.GetString("score_kill")));
		    yield return getAccount;
			setGame = new WWW("http://scores.example/setscore.php?nickname="+WWW.EscapeURL(PlayerPrefs.GetString("nickname"))+"&won="+WWW.EscapeURL(PlayerPrefs.GetString("games_won"))+"&lost="+WWW.EscapeURL(PlayerPrefs.GetString("game_lost")));
		    yield return setGame;
		    Debug.Log(setGame.text);
			Debug.Log("gfg"+getAccount.text);

	}
}
