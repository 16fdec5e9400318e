/*
 * Tests login, registration, player stats and high scores against a GameServer run in process. The
 * constructor finds a free loopback port, starts the server there and routes WWW requests through
 * it as a proxy, whatever host name they use; Dispose stops the server. Register and the score
 * requests talk to the server directly, while Login and Menu build the scenes whose UI the tests
 * drive. Frames are stepped between each action and its check because replies arrive on later
 * frames.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Scenes;

// Login, registration, stats and high scores against the web servers' stand-in, which each test
// starts on a free loopback port and reaches as WWW's proxy.
public class WebTests : Scene, IDisposable
{
	readonly GameServer server;

	public WebTests()
	{
		// Binding port 0 lets the operating system pick a free port. The listener is stopped at
		// once so the server can bind that port.
		var probe = new TcpListener(IPAddress.Loopback, 0);
		probe.Start();
		string url = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port;
		probe.Stop();
		server = GameServer.Start(url, "EG");
		// From here on, requests made with WWW go through this proxy to the server.
		Environment.SetEnvironmentVariable("WWW_PROXY", url);
	}

	public void Dispose() { server.App.StopAsync().Wait(); }

	static void Register(string nickname, string email, string country = "EG")
	{
		// Registration must answer with a body containing GoodY. The password is always pw.
		Assert.Contains("GoodY", new WWW("http://wf.game-server.example/index.php/?nickname=" + nickname + "&email=" + email + "&password=pw&country=" + country).text);
	}

	[Fact]
	public void NewRegister_sends_the_trimmed_fields_with_the_country()
	{
		var mysql = Login();
		mysql.SwitchToRegister();
		Frames();
		// Each field is padded with spaces to check that NewRegister trims them before sending.
		mysql.r_NickNameField.text = " Nour "; mysql.r_EmailField.text = " nour@x.eg "; mysql.r_PasswordField.text = " pw ";
		mysql.NewRegister();
		Frames(5);
		Assert.Equal("You have registered successfully", mysql.OutPutField.text);
		Assert.True(mysql.LoginCanvas.activeSelf);
		Assert.False(mysql.RegisterCanvas.activeSelf);
		// A successful registration switches back to the login canvas and fills its fields with
		// the trimmed email and password.
		Assert.Equal("nour@x.eg", mysql.Set_EmailField.text);
		Assert.Equal("pw", mysql.Set_PassField.text);
		// Querying login directly confirms that the account was stored with country EG and the
		// trimmed nickname.
		Assert.Equal("1,0,EG,Nour,0,0,0,0,0,0,TrueLogin", new WWW("http://wf.game-server.example/login.php?email=nour%40x.eg&password=pw&checkversion=2.1.0").text);

		// Sending the same fields again gets the duplicate email answer.
		mysql.NewRegister();
		Frames(5);
		Assert.Equal("This email is already registered", mysql.OutPutField.text);
	}

	[Fact]
	public void AttemptLogin_stores_the_account_and_loads_level_2_unless_wrong_or_banned()
	{
		Register("Nour", "nour@x.eg");
		new WWW("http://scores.example/setscore.php?nickname=Nour&score=12&death=5&won=3&lost=4");
		var mysql = Login();
		Frames();
		mysql.EmailField.text = "nour@x.eg"; mysql.PasswordField.text = "bad";
		// The first frame only shows the pending message; the server's answer lands one frame
		// later.
		mysql.AttemptLogin();
		Frames();
		Assert.Equal("Attempting to Login", mysql.OutPutField.text);
		Frames();
		Assert.Equal("Wrong email or password", mysql.OutPutField.text);
		// The expected color uses 255 components, so it must match that value exactly.
		Assert.Equal(new Color(255, 0, 0), mysql.OutPutField.color);

		// After the ban, even the right password fails. isBanned is stored as 1 and no level
		// loads, so loadedLevel stays -1.
		server.Ban("nour@x.eg");
		mysql.PasswordField.text = "pw";
		mysql.AttemptLogin();
		Frames(2);
		Assert.Equal("This Account is Banned!", mysql.OutPutField.text);
		Assert.Equal("1", PlayerPrefs.GetString("isBanned"));
		Assert.Equal(-1, Application.loadedLevel);

		Register("Sam", "sam@x.fr", "FR");
		mysql.EmailField.text = "sam@x.fr";
		mysql.AttemptLogin();
		Frames(2);
		// A good login loads level 2 and copies the account into PlayerPrefs. Sam is the second
		// account, so the id is 2, and AccPass stays empty because remembering is off.
		Assert.Equal(2, Application.loadedLevel);
		var stored = new[] { "Email", "AccPass", "accountid", "nickname", "country", "score_kill", "score_death", "AllKills", "AllDeath", "games_won", "game_lost", "answer_correct", "money", "isBanned" };
		Assert.Equal(new[] { "sam@x.fr", "", "2", "Sam", "FR", "0", "0", "0", "0", "0", "0", "0", "0", "0" }, stored.Select(PlayerPrefs.GetString));
		// The login object is gone once level 2 loads.
		Assert.Null(GameObject.Find("Mysql"));
	}

	[Fact]
	public void Mysql_remembers_the_toggles_and_logs_in_by_itself()
	{
		Register("Nour", "nour@x.eg");
		var mysql = Login();
		mysql.RememberEmail.isOn = true;
		Frames();
		// Turning RememberEmail on writes ON for it and OFF for AutoLogin; turning it off writes
		// OFF again.
		Assert.Equal("ON", PlayerPrefs.GetString("RememberToggle"));
		Assert.Equal("OFF", PlayerPrefs.GetString("AutoLogin"));
		mysql.RememberEmail.isOn = false;
		Frames();
		Assert.Equal("OFF", PlayerPrefs.GetString("RememberToggle"));

		// Resetting the host mimics a restart; only the preferences set next carry over.
		Host.Reset();
		PlayerPrefs.SetString("RememberToggle", "ON"); PlayerPrefs.SetString("AutoLogin", "ON");
		PlayerPrefs.SetString("Email", "nour@x.eg"); PlayerPrefs.SetString("AccPass", "pw");
		mysql = Login();
		Frames();
		Assert.True(mysql.RememberEmail.isOn);
		Assert.True(mysql.Autologin.isOn);
		Assert.Equal("nour@x.eg", mysql.Set_EmailField.text);
		// One more frame lets the automatic login finish: it loads level 2 and rewrites the
		// account prefs, keeping the password.
		Frames();
		Assert.Equal(2, Application.loadedLevel);
		Assert.Equal("Nour", PlayerPrefs.GetString("nickname"));
		Assert.Equal("pw", PlayerPrefs.GetString("AccPass"));
	}

	[Fact]
	public void UpdateLocalState_shows_the_players_stats_and_flag()
	{
		// The country has a trailing space, and the expected flag sprite name is the trimmed,
		// lowercased fr.
		foreach (var (k, v) in new[] { ("nickname", "Nour"), ("game_lost", "4"), ("games_won", "3"), ("AllDeath", "5"), ("AllKills", "12"), ("country", "FR ") })
			PlayerPrefs.SetString(k, v);
		var nm = Menu();
		Frames();
		nm.UpdateLocalState();
		// PlayerStuts lists kills, deaths, wins and losses, then the nickname.
		Assert.Equal(new[] { "12", "5", "3", "4", "Nour" }, nm.PlayerStuts.Select(t => t.text));
		Assert.Equal("fr", nm.mycoun.sprite.name);
	}

	[Fact]
	public void The_high_scores_page_through_the_players_by_kills()
	{
		for (int i = 1; i <= 7; i++)
		{
			Register("P" + i, "p" + i + "@x.eg", i == 1 ? "US" : "EG");
			// Player i gets 10*i kills and i deaths, so P7 leads with 70 and P1 is last. Only P1
			// is from US.
			new WWW("http://scores.example/setscore.php?nickname=P" + i + "&score=" + (10 * i) + "&death=" + i + "&won=1&lost=2");
		}
		var nm = Menu();
		Frames();
		nm.tops();
		Frames();
		Assert.True(nm.HighScores.activeSelf);
		Assert.False(nm.Canv.activeSelf);
		// The first page holds ranks 1 to 5 sorted by kills: P7 first and P3 fifth.
		Assert.Equal(new[] { "1", "P7", "70", "7", "1", "2", "eg" }, new[] { nm.numone.text, nm.nickone.text, nm.Killone.text, nm.Deathone.text, nm.Wonone.text, nm.Lostone.text, nm.counone.sprite.name });
		Assert.Equal(new[] { "5", "P3" }, new[] { nm.numfive.text, nm.nickfive.text });

		nm.nexttops();
		Frames();
		// The second page starts at rank 6 with P2 and P1. Its third row shows rank 8 with an
		// empty nickname because there are only seven players.
		Assert.Equal(new[] { "6", "P2", "20", "us", "7", "P1", "8", "" }, new[] { nm.numone.text, nm.nickone.text, nm.Killone.text, nm.countwo.sprite.name, nm.numtwo.text, nm.nicktwo.text, nm.numthree.text, nm.nickthree.text });
		nm.nexttops(); // past the last page: stays
		Frames();
		Assert.Equal(new[] { "6", "P2" }, new[] { nm.numone.text, nm.nickone.text });
		nm.prevtops();
		Frames();
		Assert.Equal(new[] { "1", "P7" }, new[] { nm.numone.text, nm.nickone.text });

		// tops toggles between the high scores and the menu canvas.
		nm.tops(); // back to the menu, where next does nothing
		Assert.False(nm.HighScores.activeSelf);
		Assert.True(nm.Canv.activeSelf);
		nm.nexttops();
		Frames();
		Assert.False(nm.HighScores.activeSelf);
		Assert.Equal("1", nm.numone.text);
	}

	[Fact]
	public void A_player_in_another_players_room_shows_its_kills_and_posts_its_match_on_leaving()
	{
		Register("Nour", "nour@x.eg");
		new WWW("http://scores.example/setscore.php?nickname=Nour&score=12&death=5&won=3&lost=4");
		var mysql = Login();
		Frames();
		mysql.EmailField.text = "nour@x.eg"; mysql.PasswordField.text = "pw";
		mysql.AttemptLogin();
		Frames(2);
		var nm = Menu();
		var holder = Host.AddRemoteRoom("RoomGF");
		Frames();
		nm.AttemptToJoinLobby();
		Frames();
		nm.ConnectToServer(0);
		Frames(2);
		// Joining the remote holder's room leaves this client as a non-master, and neither map is
		// instantiated here.
		Assert.False(PhotonNetwork.isMasterClient);
		Assert.False(GameObject.Find("MapEgy(Clone)") || GameObject.Find("MapDebug(Clone)"));
		nm.SetTeam(1);
		var info = GameObject.Find("RedPlayer(Clone)").GetComponent<information>();
		info.Score_Kill = 3; info.Score_Death = 2; // as the inspector could
		var copy = Obj("BluePlayer(Clone)", "Player"); // the room holder's player
		Add<PhotonView>(copy).TransferOwnership(holder);
		Add<information>(copy, c => c.Score_Kill = 5);
		Frames();
		// The kill text shows the local player's 3, not the holder's 5.
		Assert.Equal("Kill : 3", GameObject.Find("ScoreKill").GetComponent<Text>().text);

		nm.DisconnectFromServer();
		Frames(3);
		// Leaving adds the match to the totals stored at login: 12 + 3 = 15 kills and 5 + 2 = 7
		// deaths. It also posts Nour's row with kills 3, deaths 2, won 3 and lost 4.
		Assert.Equal(new[] { "3", "2", "15", "7" }, new[] { "score_kill", "score_death", "AllKills", "AllDeath" }.Select(PlayerPrefs.GetString));
		Assert.Equal(new[] { 15, 7 }, new[] { info.AllKills, info.AllDeath });
		Assert.StartsWith("Nour,EG,3,2,3,4,", new WWW("http://scores.example/getscores.php?gets=1").text);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void Leaving_the_server_posts_the_players_scores()
	{
		Register("Nour", "nour@x.eg");
		foreach (var (k, v) in new[] { ("nickname", "Nour"), ("score_kill", "9"), ("games_won", "3"), ("game_lost", "4") })
			PlayerPrefs.SetString(k, v);
		var nm = Menu();
		Frames();
		nm.AttemptToJoinLobby();
		Frames();
		nm.DisconnectFromServer();
		Frames(3);
		// With no death score set, deaths post as 0, and the rest of the row is empty fields.
		Assert.Equal("Nour,EG,9,0,3,4,,,,,,,,,,,,,,,,,,,,,,,,", new WWW("http://scores.example/getscores.php?gets=1").text);
	}

	[Fact]
	public void The_example_plays_one_session()
	{
		var shown = new System.IO.StringWriter();
		var console = Console.Out;
		Console.SetOut(shown);
		// Console output is redirected to capture the session, and the finally block restores it
		// even if Main throws.
		try { Program.Main(); }
		finally { Console.SetOut(console); }
		string[] lines = shown.ToString().Split('\n');
		Assert.Contains("Login: level 2 loads, as Nour from EG", lines);
		Assert.Contains("Joined: \"Nour Joined The Server\"", shown.ToString());
		Assert.Contains(lines, l => l.StartsWith("Flag: capture bar") && l.EndsWith("owner Blue, icon blue"));
		// Splitting on newlines leaves an empty last element, so Length - 2 is the last printed
		// line. The final score must have moved past 0 / 500.
		Assert.StartsWith("Score: blue ", lines[lines.Length - 2]);
		Assert.DoesNotContain("Score: blue 0 / 500", lines);
	}
}
