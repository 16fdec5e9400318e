/*
 * Runs a three-flag score on the Photon master client. Every five seconds it recomputes team
 * multipliers from flags 2 and 3, adds points for each team that holds any flag, and broadcasts
 * the totals with buffered RPCs that every client applies. LateUpdate copies the synced scores
 * into the bars and labels each frame. When a team's score is 499 or more at a tick, the match
 * ends. Every client then fades to black, shows the result after two seconds, updates its win or
 * loss count in PlayerPrefs and disconnects.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityScript.Lang;

[Serializable]
public class GameModFunctions : Photon.MonoBehaviour
{
	/// <summary>
	/// Team totals, written by the master in the Refresh methods and on every client by the
	/// ScoreSyncer RPCs.
	/// </summary>
	public float TeamBlueScore;
	public float TeamRedScore;
	/// <summary>
	/// Time.time at which the next scoring tick is due; each cycle resets it to now plus five
	/// seconds.
	/// </summary>
	public float CollectPointsTimer;
	public Transform TheFlag;
	public Transform TheFlag2;
	public Transform TheFlag3;

	/// <summary>
	/// These two flags form the tick cycle: a false DidResetTimer starts a new five-second wait,
	/// and a true DidCollectScore stops a second collection in the same cycle.
	/// </summary>
	public bool DidResetTimer;
	public bool DidCollectScore;
	public Slider TeamBlueScoreBar;
	public Slider TeamRedScoreBar;
	public Text TeamBlueScoreText;
	public Text TeamRedScoreText;
	/// <summary>
	/// Starting values only; ScoreMultiBeta overwrites both on the master before the first tick.
	/// </summary>
	public float ScoreMultiBlue = 1f;
	public float ScoreMultiRed = 2f;
	public float fadeSpeed = 1.5f;
	private bool sceneStarting = true;
	public GameObject TheFader;
	public bool MatchEnded;
	public GameObject GUIWin;
	public bool Ended;
	public GameObject BlueWon;
	public GameObject RedWon;
	/// <summary>
	/// Holds "BlueWon" or "RedWon" once the match ends; EndMatch compares against these exact
	/// strings.
	/// </summary>
	public string TeamWon;
	public int TogGameWon;
	public int TogGameLose;
	public bool inRoom;

	public virtual void Awake ()
	{
		// Stretches the fader over the full screen; Lerp clamps its factor to 1, so 1000 sets the
		// color straight to clear.
		TheFader.GetComponent<GUITexture>().pixelInset = new Rect(0, 0, Screen.width, Screen.height);
		TheFader.GetComponent<GUITexture>().color = Color.Lerp(TheFader.GetComponent<GUITexture>().color, Color.clear, 1000f);
	}

	public virtual void Start ()
	{
		// Both keys must hold integer text, or int.Parse throws.
		TogGameLose = int.Parse(PlayerPrefs.GetString("game_lost"));
		TogGameWon = int.Parse(PlayerPrefs.GetString("games_won"));
	}

	public virtual void Update ()
	{
		if (PhotonNetwork.isMasterClient)
		{
			// Flags are looked up by name only while the cached reference is unset.
			if (!TheFlag)
				TheFlag = GameObject.Find("Flag").transform;
			if (!TheFlag2)
				TheFlag2 = GameObject.Find("Flag2").transform;
			if (!TheFlag3)
				TheFlag3 = GameObject.Find("Flag3").transform;
			FlagFunction flag1 = TheFlag.GetComponent<FlagFunction>();
			FlagFunction2 flag2 = TheFlag2.GetComponent<FlagFunction2>();
			FlagFunction3 flag3 = TheFlag3.GetComponent<FlagFunction3>();

			if (!DidResetTimer)
			{
				ScoreMultiBeta();
				CollectPointsTimer = Time.time + 5;
				DidResetTimer = true;
				DidCollectScore = false;
			}

			if (Time.time > CollectPointsTimer && !DidCollectScore)
			{
				// A team scores on a tick if it holds any of the three flags, and both teams can
				// score in the same tick.
				if (flag1.ConqueredTeam == "Blue" || flag2.ConqueredTeam == "Blue" || flag3.ConqueredTeam == "Blue")
					RefreshBlueScore();
				if (flag1.ConqueredTeam == "Red" || flag2.ConqueredTeam == "Red" || flag3.ConqueredTeam == "Red")
					RefreshRedScore();
			}

			// When nobody holds the first flag and nothing was collected, this closes the cycle so
			// the timer restarts next frame.
			if (Time.time > CollectPointsTimer && flag1.ConqueredTeam == "None" && !DidCollectScore)
			{
				DidCollectScore = true;
				DidResetTimer = false;
			}
		}

		if (MatchEnded)
		{
			FadeToBlack();
			// Ended makes the coroutine start once, while the fade keeps running every frame.
			if (!Ended)
			{
				StartCoroutine(EndMatch());
				Ended = true;
			}
		}
	}

	public virtual System.Collections.IEnumerator EndMatch ()
	{
		// The result panel appears two seconds after MatchEnded is first seen.
		yield return new WaitForSeconds(2);
		GUIWin.SetActive(true);

		if (TeamWon == "BlueWon")
		{
			// myTeam 1 records a loss when Blue wins and a win when Red wins, and 2 does the
			// reverse; counters are saved back as strings.
			if (PlayerPrefs.GetInt("myTeam") == 1)
			{
				TogGameLose = TogGameLose + 1;
				PlayerPrefs.SetString("game_lost", TogGameLose.ToString());
			}
			else if (PlayerPrefs.GetInt("myTeam") == 2)
			{
				TogGameWon = TogGameWon + 1;
				PlayerPrefs.SetString("games_won", TogGameWon.ToString());
				Debug.Log("Iam Won : " + PlayerPrefs.GetString("games_won"));
			}
			BlueWon.SetActive(true);
		}

		if (TeamWon == "RedWon")
		{
			if (PlayerPrefs.GetInt("myTeam") == 1)
			{
				TogGameWon = TogGameWon + 1;
				PlayerPrefs.SetString("games_won", TogGameWon.ToString());
			}
			else if (PlayerPrefs.GetInt("myTeam") == 2)
			{
				TogGameLose = TogGameLose + 1;
				PlayerPrefs.SetString("game_lost", TogGameLose.ToString());
			}
			Debug.Log("Iam Won : " + PlayerPrefs.GetString("game_lost"));
			RedWon.SetActive(true);
		}
	}

	/// <summary>
	/// Only flags 2 and 3 count here: both held gives 4, flag 3 alone gives 3, flag 2 alone gives
	/// 1, and neither gives 0. Example: Blue holds flag 2 and Red holds flag 3, so Blue gets 1 and
	/// Red gets 3.
	/// </summary>
	public virtual void ScoreMultiBeta ()
	{
		if (PhotonNetwork.isMasterClient)
		{
			if (!TheFlag)
				TheFlag = GameObject.Find("Flag").transform;
			if (!TheFlag2)
				TheFlag2 = GameObject.Find("Flag2").transform;
			if (!TheFlag3)
				TheFlag3 = GameObject.Find("Flag3").transform;
			FlagFunction flag1 = TheFlag.GetComponent<FlagFunction>();
			FlagFunction2 flag2 = TheFlag2.GetComponent<FlagFunction2>();
			FlagFunction3 flag3 = TheFlag3.GetComponent<FlagFunction3>();

			if (flag2.ConqueredTeam == "Blue")
			{
				if (flag3.ConqueredTeam == "Blue")
					ScoreMultiBlue = 4;
				else
					ScoreMultiBlue = 1;
			}

			if (flag2.ConqueredTeam == "Red")
			{
				if (flag3.ConqueredTeam == "Red")
					ScoreMultiRed = 4;
				else
					ScoreMultiRed = 1;
			}

			if (flag3.ConqueredTeam == "Blue" && flag2.ConqueredTeam == "Blue")
				ScoreMultiBlue = 4;
			else if (flag3.ConqueredTeam == "Blue")
				ScoreMultiBlue = 3;

			if (flag3.ConqueredTeam == "Red" && flag2.ConqueredTeam == "Red")
				ScoreMultiRed = 4;
			else if (flag3.ConqueredTeam == "Red")
				ScoreMultiRed = 3;

			if (flag3.ConqueredTeam != "Blue" && flag2.ConqueredTeam != "Blue")
				ScoreMultiBlue = 0;
			if (flag3.ConqueredTeam != "Red" && flag2.ConqueredTeam != "Red")
				ScoreMultiRed = 0;
		}
	}

	public virtual void OnJoinedRoom ()
	{
		inRoom = true;
	}

	public virtual void LateUpdate ()
	{
		BarsSync();
		// inRoom is cleared first, so Disconnect is called only once.
		if (inRoom && MatchEnded)
		{
			inRoom = false;
			PhotonNetwork.Disconnect();
		}
	}

	/// <summary>
	/// Adds the multiplier plus one if Blue holds the first flag, otherwise the multiplier alone.
	/// Blue holding all three flags adds 4 + 1 = 5 per tick. At 499 or more the tick ends the match
	/// instead of adding.
	/// </summary>
	public virtual void RefreshBlueScore ()
	{
		if (PhotonNetwork.isMasterClient)
		{
			TheFlag = GameObject.Find("Flag").transform;
			FlagFunction flag1 = TheFlag.GetComponent<FlagFunction>();

			if (TeamBlueScore >= 499)
			{
				MatchEnded = true;
				TeamWon = "BlueWon";
			}
			else
			{
				if (flag1.ConqueredTeam == "Blue")
					TeamBlueScore += 1 * (ScoreMultiBlue + 1);
				if (flag1.ConqueredTeam != "Blue")
					TeamBlueScore += ScoreMultiBlue;
				DidResetTimer = false;
				DidCollectScore = true;
				TeamBlueScoreBar.value = TeamBlueScore;
				TeamBlueScoreText.text = TeamBlueScore + " / 500";
			}
			// AllBuffered delivers the result to every client, including the master and clients
			// that join later.
			GetComponent<PhotonView>().RPC("ScoreSyncerBlue", PhotonTargets.AllBuffered, TeamBlueScore, MatchEnded, TeamWon);
		}
	}

	/// <summary>
	/// Same as RefreshBlueScore, for Red.
	/// </summary>
	public virtual void RefreshRedScore ()
	{
		if (PhotonNetwork.isMasterClient)
		{
			TheFlag = GameObject.Find("Flag").transform;
			FlagFunction flag1 = TheFlag.GetComponent<FlagFunction>();

			if (TeamRedScore >= 499)
			{
				MatchEnded = true;
				TeamWon = "RedWon";
			}
			else
			{
				if (flag1.ConqueredTeam == "Red")
					TeamRedScore += 1 * (ScoreMultiRed + 1);
				if (flag1.ConqueredTeam != "Red")
					TeamRedScore += ScoreMultiRed;
				DidCollectScore = true;
				DidResetTimer = false;
				TeamRedScoreBar.value = TeamRedScore;
				TeamRedScoreText.text = TeamRedScore + " / 500";
			}
			GetComponent<PhotonView>().RPC("ScoreSyncerRed", PhotonTargets.AllBuffered, TeamRedScore, MatchEnded, TeamWon);
		}
	}

	/// <summary>
	/// Overwrites local state with the master's values; MatchEnded then drives the fade and end
	/// sequence on each client.
	/// </summary>
	[PunRPC]
	public virtual void ScoreSyncerBlue (float TeamBlueScore_, bool MatchEnded_, string TeamWon_)
	{
		TeamBlueScore = TeamBlueScore_;
		MatchEnded = MatchEnded_;
		TeamWon = TeamWon_;
	}

	[PunRPC]
	public virtual void ScoreSyncerRed (float TeamRedScore_, bool MatchEnded_, string TeamWon_)
	{
		TeamRedScore = TeamRedScore_;
		MatchEnded = MatchEnded_;
		TeamWon = TeamWon_;
	}

	/// <summary>
	/// Runs every LateUpdate, so clients other than the master show the synced scores; "/ 500" is
	/// only label text.
	/// </summary>
	public virtual void BarsSync ()
	{
		TeamBlueScoreBar.value = TeamBlueScore;
		TeamBlueScoreText.text = TeamBlueScore + " / 500";

		TeamRedScoreBar.value = TeamRedScore;
		TeamRedScoreText.text = TeamRedScore + " / 500";
	}

	public virtual void FadeToClear ()
	{
		// Each frame the color moves fadeSpeed * deltaTime of the remaining distance; at 1.5 and
		// 0.02 s that is 3%, so it approaches the target without reaching it at a fixed time.
		TheFader.GetComponent<GUITexture>().color = Color.Lerp(TheFader.GetComponent<GUITexture>().color, Color.clear, fadeSpeed * Time.deltaTime);
	}

	public virtual void FadeToBlack ()
	{
		TheFader.GetComponent<GUITexture>().color = Color.Lerp(TheFader.GetComponent<GUITexture>().color, Color.black, fadeSpeed * Time.deltaTime);
	}
}
