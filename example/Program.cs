/*
 * Plays one session through the game's scripts: log in, register, read the menu's stats and high
 * scores, join a room, take the blue team, hold the first flag until it is taken, then wait for
 * blue to score. Each step sets fields or calls a script method as a click would, runs frames
 * through Host, and prints what the screen shows with Say. The menu, flags, signs and game mode
 * are built only after level 2 has loaded.
 */
using System;
using System.Linq;
using UnityEngine;
using static Scenes;

// The start: does Unity's part for one session of the game (builds the scenes with the game's own
// scripts, runs frames, gives the player's input) and prints what the screen shows. It needs the
// web servers' stand-in running and WWW_PROXY pointing at it (see the README).
public static class Program
{
	static void Say(string line) { Console.WriteLine("> " + line); }

	/// <summary>
	/// Done is checked before each frame, so no frame runs if it already holds. With seconds 2 and
	/// deltaTime 0.1, that gives about 20 frames at most.
	/// </summary>
	static void RunUntil(Func<bool> done, float seconds, float deltaTime = 0.1f)
	{
		for (float t = 0; t < seconds && !done(); t += deltaTime) Host.Frame(deltaTime);
	}

	public static void Main()
	{
		Console.SetOut(new FilteredOut(Console.Out));
		Host.Reset();
		var mysql = Login();
		Host.Frame();
		Say("Login screen: " + mysql.OutPutField.text);
		mysql.SwitchToRegister();
		mysql.r_NickNameField.text = "Nour"; mysql.r_EmailField.text = "nour@example.eg"; mysql.r_PasswordField.text = "secret";
		mysql.NewRegister();
		Host.Frame();
		Say("Register: " + mysql.OutPutField.text);
		// Waits at most 2 seconds. The output is compared with the script's waiting text letter
		// for letter, so if that text is ever changed, the wait ends as soon as the login canvas
		// shows, whether the reply has come or not.
		RunUntil(() => mysql.LoginCanvas.activeSelf && mysql.OutPutField.text != "Plaese Wait ... Sending Your Informatin!", 2);
		Say("Register: " + mysql.OutPutField.text + " (email " + mysql.Set_EmailField.text + ")");
		mysql.AttemptLogin();
		Host.Frame();
		Say("Login: " + mysql.OutPutField.text);
		RunUntil(() => Application.loadedLevel == 2, 2);
		Say("Login: level " + Application.loadedLevel + " loads, as " + PlayerPrefs.GetString("nickname") + " from " + PlayerPrefs.GetString("country"));

		var nm = Menu();
		GameObject[] flags = Flags();
		var icon = Sign(typeof(SetConqSign), flags[0]);
		Sign(typeof(SetConqSign2), flags[1]); Sign(typeof(SetConqSign3), flags[2]);
		var mod = GameMod();
		Host.Frame();
		nm.UpdateLocalState();
		// Index i reads PlayerStuts[4 - i], so "nickname" comes from PlayerStuts[4] and "kills"
		// from PlayerStuts[0].
		Say("Stats: " + string.Join(", ", new[] { "nickname", "lost", "won", "deaths", "kills" }.Select((k, i) => k + " " + nm.PlayerStuts[4 - i].text)) + ", flag " + nm.mycoun.sprite.name);
		nm.tops();
		RunUntil(() => nm.nickone.text != "", 1);
		Say("High scores: " + nm.numone.text + ". " + nm.nickone.text + " (" + nm.counone.sprite.name + ") kills " + nm.Killone.text + ", deaths " + nm.Deathone.text + ", won " + nm.Wonone.text + ", lost " + nm.Lostone.text
			+ "; " + nm.numtwo.text + ". " + (nm.nicktwo.text == "" ? "-" : nm.nicktwo.text));
		nm.tops(); // back to the menu

		nm.AttemptToJoinLobby();
		// 1.5 seconds of frames give the posted connect and lobby callbacks time to arrive before
		// the lobby state is read.
		Host.Run(1.5f);
		Say("Server browser: in the lobby " + PhotonNetwork.insideLobby + ", load screen shown " + nm.BrowserLoadScreen.activeSelf);
		nm.ConnectToServer(0);
		Say("Server browser: " + nm.ImgLoad.GetComponent<UnityEngine.UI.Text>().text);
		// Joining is posted as well, so two frames pass before the room and its map are checked.
		Host.Frame(); Host.Frame();
		Say("Joined: \"" + nm.inJoinNotf.text + "\", map " + (GameObject.Find("MapEgy(Clone)") ? "MapEgy" : "MapDebug") + ", team panel shown " + nm.TeamObject.activeSelf);

		nm.SetTeam(2);
		var player = GameObject.Find("BluePlayer(Clone)");
		Say("Blue team: spawned at " + player.transform.position);

		// Moving the root carries its Body child, which bears the team tag, into the first flag's
		// trigger of radius 5.
		player.transform.position = flags[0].transform.position;
		var flag = flags[0].GetComponent<FlagFunction>();
		for (int i = 0; i < 7 && flag.ConqueredTeam == "None"; i++)
		{
			Host.Run(10);
			Say("Flag: capture bar " + Math.Round(flag.CaptureProgress.value) + "%, owner " + flag.ConqueredTeam + ", icon " + icon.sprite.name);
		}
		RunUntil(() => mod.TeamBlueScore > 0, 10);
		Say("Score: blue " + mod.TeamBlueScoreText.text + ", red " + mod.TeamRedScoreText.text);
	}

	// The scripts' own Debug.Log lines are left out of the story.
	sealed class FilteredOut : System.IO.TextWriter
	{
		readonly System.IO.TextWriter inner;
		public FilteredOut(System.IO.TextWriter inner) { this.inner = inner; }
		public override System.Text.Encoding Encoding { get { return inner.Encoding; } }
		/// <summary>
		/// Only strings that start with "&gt; " pass, with the mark cut off; null and every other
		/// string are dropped.
		/// </summary>
		public override void WriteLine(string value) { if (value != null && value.StartsWith("> ")) inner.WriteLine(value.Substring(2)); }
	}
}
