/*
 * The tests drive the three flags through a theory index that picks the matching flag, quiz and
 * sign script in the arrays below. Those scripts are reached through dynamic, since they share
 * member names but no common type. Capture tests move team members onto and off a flag while Host
 * advances time, then read the conquering team, the flag material and the sign sprite. The scoring
 * test sets conquered teams directly and follows GameMod's score texts to the end of the match.
 * The quiz test walks a spawned player into a flag zone and answers through the quiz script's
 * numbered method.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Scenes;

// The match: the three flags, their icons, the score and the quiz at each flag.
public class FlagTests : Scene
{
	/// <summary>
	/// Entry i of each array belongs to the same flag, so one index selects a flag's whole set.
	/// </summary>
	static readonly Type[] FlagTypes = { typeof(FlagFunction), typeof(FlagFunction2), typeof(FlagFunction3) };
	static readonly Type[] QuizTypes = { typeof(FlagQuestions), typeof(FlagQuestions2), typeof(FlagQuestions3) };
	static readonly Type[] SignTypes = { typeof(SetConqSign), typeof(SetConqSign2), typeof(SetConqSign3) };

	/// <summary>
	/// The team name is both the object name prefix and the second Obj argument, which the flag
	/// scripts read to tell the teams apart. The view is owned by the local player.
	/// </summary>
	static GameObject Member(string team, Vector3 at)
	{
		var go = Obj(team + "Member", team);
		Add<Collider>(go);
		Add<PhotonView>(go).TransferOwnership(PhotonNetwork.player);
		go.transform.position = at;
		return go;
	}

	[Theory]
	[InlineData(0)]
	[InlineData(1)]
	[InlineData(2)]
	public void One_team_alone_for_60_seconds_conquers_the_flag_and_its_icon_follows(int i)
	{
		JoinRoomAsMaster();
		GameObject flagObject = Flags()[i];
		dynamic flag = flagObject.GetComponent(FlagTypes[i]);
		Image sign = Sign(SignTypes[i], flagObject);
		Frames();
		Assert.Equal("none", sign.sprite.name);
		var blue = Member("BlueTeam", flagObject.transform.position);
		var mate = Member("BlueTeam", flagObject.transform.position);
		Host.Run(30);
		// Blue has been alone for 30 of the 60 seconds, so progress sits near halfway. The range
		// allows for frame steps.
		Assert.InRange((float)flag.CaptureProgress.value, 45, 52);
		mate.transform.position = new Vector3(0, 50, 0); // one leaves, the other keeps the capture
		var red = Member("RedTeam", flagObject.transform.position);
		Host.Run(20); // both teams: the timer holds
		red.transform.position = new Vector3(0, 50, 0);
		// Blue alone: 30 seconds, then 29 after red leaves, makes 59, so no team yet. Two more
		// seconds pass 60 and give Blue.
		Host.Run(29);
		Assert.Equal("None", (string)flag.ConqueredTeam);
		Host.Run(2);
		Assert.Equal("Blue", (string)flag.ConqueredTeam);
		Assert.Equal("blue", ((Renderer)flagObject.GetComponent<Renderer>()).sharedMaterial.name);
		Frames();
		Assert.Equal("blue", sign.sprite.name);

		blue.transform.position = new Vector3(0, 50, 0);
		red = Member("RedTeam", flagObject.transform.position);
		Host.Run(30);
		// Leaving for one frame resets red's timer. The 45 seconds that follow are not enough, and
		// 16 more (61 in all) conquer.
		red.transform.position = new Vector3(0, 50, 0); // leaving resets the timer
		Frames();
		red.transform.position = flagObject.transform.position;
		Host.Run(45);
		Assert.Equal("Blue", (string)flag.ConqueredTeam);
		Host.Run(16);
		Assert.Equal("Red", (string)flag.ConqueredTeam);
		Assert.Equal("red", ((Renderer)flagObject.GetComponent<Renderer>()).sharedMaterial.name);
		Frames();
		Assert.Equal("red", sign.sprite.name);

		int id = flagObject.GetComponent<PhotonView>().viewID;
		// Only checkwin calls on this flag's view are counted, because the other flags buffer
		// their own.
		int checks = Host.BufferedRPCs.Count(b => b.method == "checkwin" && b.viewID == id);
		Host.Run(3);
		Assert.Equal(checks + 2, Host.BufferedRPCs.Count(b => b.method == "checkwin" && b.viewID == id));
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void The_master_scores_the_conquered_flags_and_ends_the_match_at_499()
	{
		// The local player is on team 2, whose players spawn as BluePlayer, so a blue win raises
		// games_won from 3 to 4 and leaves game_lost at 4.
		PlayerPrefs.SetString("games_won", "3"); PlayerPrefs.SetString("game_lost", "4"); PlayerPrefs.SetInt("myTeam", 2);
		dynamic[] flags = Flags().Select((f, n) => (dynamic)f.GetComponent(FlagTypes[n])).ToArray();
		var mod = GameMod();
		// Teams are set before joining, so the first scoring period already sees Flag2 held by
		// Blue and Flag3 by Red.
		flags[1].ConqueredTeam = "Blue"; flags[2].ConqueredTeam = "Red";
		Frames();
		JoinRoomAsMaster();
		Host.Run(7);
		Assert.Equal("1 / 500", mod.TeamBlueScoreText.text); // Flag2 alone: x1
		Assert.Equal("3 / 500", mod.TeamRedScoreText.text);  // Flag3 alone: x3
		Assert.Equal(3, mod.TeamRedScoreBar.value);
		flags[0].ConqueredTeam = "Blue"; flags[2].ConqueredTeam = "Blue";
		Host.Run(5); // the multipliers are taken as each 5 s begins
		Assert.Equal("3 / 500", mod.TeamBlueScoreText.text); // x1, and Flag adds 1
		Host.Run(5);
		Assert.Equal("8 / 500", mod.TeamBlueScoreText.text); // Flag2 and Flag3: x4, and Flag adds 1

		// The buffered RPC puts Blue at 495. Ten seconds of scoring reach 500, which ends the
		// match and disconnects.
		mod.GetComponent<PhotonView>().RPC("ScoreSyncerBlue", PhotonTargets.AllBuffered, 495f, false, "");
		Host.Run(10);
		Assert.True(mod.MatchEnded);
		Assert.Equal("500 / 500", mod.TeamBlueScoreText.text);
		Assert.False(PhotonNetwork.connected);
		Host.Run(3);
		Assert.Equal(Color.black.a, mod.TheFader.GetComponent<GUITexture>().color.a, 2);
		Assert.True(mod.GUIWin.activeSelf);
		Assert.True(mod.BlueWon.activeSelf);
		Assert.Equal("4", PlayerPrefs.GetString("games_won"));
		Assert.Equal("4", PlayerPrefs.GetString("game_lost"));

		mod.BlueWon.SetActive(false); PlayerPrefs.SetInt("myTeam", 1); // as a red player sees it
		// EndMatch is run a second time on its own, which shows that the losing side shows BlueWon
		// too and raises game_lost to 5.
		mod.StartCoroutine(mod.EndMatch());
		Host.Run(3);
		Assert.True(mod.BlueWon.activeSelf);
		Assert.Equal("5", PlayerPrefs.GetString("game_lost"));
	}

	[Theory]
	[InlineData(0)]
	[InlineData(1)]
	[InlineData(2)]
	public void The_G_button_opens_a_question_in_the_flag_zone_and_the_answer_is_scored(int i)
	{
		var nm = Menu();
		JoinRoomAsMaster();
		GameObject flagObject = Flags()[i];
		dynamic flag = flagObject.GetComponent(FlagTypes[i]);
		dynamic quiz = flagObject.AddComponent(QuizTypes[i]);
		quiz.QuestionUI = Obj("QuestionUI"); quiz.GuideText = Obj("Guide"); quiz.QuestionText = Text("Question");
		var buttons = new[] { Text("A1"), Text("A2"), Text("A3"), Text("A4") };
		quiz.QuestionAnswerButton1 = buttons[0]; quiz.QuestionAnswerButton2 = buttons[1];
		quiz.QuestionAnswerButton3 = buttons[2]; quiz.QuestionAnswerButton4 = buttons[3];
		var controls = Add<TouchControls>(Obj("Controls"));
		Action pressG = new Action[] { controls.GButton, controls.G2Button, controls.G3Button }[i];
		var answer = QuizTypes[i].GetMethod("AnswerQuestion" + (i + 1));
		nm.SetTeam(2); // spawns away from the flags
		var player = GameObject.Find("BluePlayer(Clone)");
		Frames();
		// The player spawned away from the flags, so this press must not open a question.
		pressG();
		Frames();
		Assert.False(((GameObject)quiz.QuestionUI).activeSelf); // outside the zone

		player.transform.position = flagObject.transform.position;
		// Two frames inside the zone are needed before the guide text shows.
		Frames(2);
		Assert.True(((GameObject)quiz.GuideText).activeSelf);
		foreach (bool right in new[] { true, false })
		{
			// Each answer clears CountedAnswer, so it is set again to allow another question.
			flag.CountedAnswer = true;
			pressG();
			Frames();
			Assert.True(((GameObject)quiz.QuestionUI).activeSelf);
			Assert.Equal(2, PlayerPrefs.GetInt("isPlayerAnswering"));
			string[] shown = buttons.Select(b => b.text).ToArray();
			Assert.Equal(4, shown.Distinct().Count());
			Assert.Equal((string)quiz.QuestionsMath[quiz.QuestionPicked], quiz.QuestionText.text);
			Assert.Equal((string)quiz.AnswersMath[quiz.QuestionPicked], Assert.Single(shown, t => t == (string)quiz.chosenanswer));
			// A right pass picks the shown correct answer. A wrong pass picks the first other one.
			// The method takes a 1-based button number.
			int pick = Array.FindIndex(shown, t => (t == (string)quiz.chosenanswer) == right);
			answer.Invoke(quiz, new object[] { pick + 1 });
			// The wrong pass gives -10, not 0, so AnswerValue holds the last result rather than a
			// running total.
			Assert.Equal(right ? 10 : -10, (float)quiz.AnswerValue);
			Assert.False((bool)flag.CountedAnswer);
			Assert.False(((GameObject)quiz.QuestionUI).activeSelf);
			Assert.Equal(1, PlayerPrefs.GetInt("isPlayerAnswering"));
		}

		quiz.AnswerValue = 0f;
		pressG(); Frames();
		pressG(); Frames(); // closed unanswered
		Assert.False(((GameObject)quiz.QuestionUI).activeSelf);
		// A question that is opened and closed without an answer counts as a wrong one.
		Assert.Equal(-10, (float)quiz.AnswerValue);
		Assert.Empty(Host.Errors);
	}
}
