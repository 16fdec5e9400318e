/*
 * Each test builds the menu's network manager with Menu() and calls its lobby, server and team
 * methods against Host's simulated Photon. Assertions read the manager's panels, status texts,
 * PlayerPrefs and the spawned objects. JoinRoomAsMaster puts the client straight into a room when
 * a test does not need the connect path.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Scenes;

// The menu's way into a match: lobby, server, team.
public class LobbyTests : Scene
{
	[Fact]
	public void AttemptToJoinLobby_connects_and_clears_the_load_screen_a_second_later()
	{
		var nm = Menu();
		Frames();
		nm.AttemptToJoinLobby();
		Frames();
		Assert.True(PhotonNetwork.insideLobby);
		Assert.True(nm.isInLobby);
		// The load screen stays for about a second after the lobby is joined and is gone by 1.1
		// seconds.
		Host.Run(0.9f);
		Assert.True(nm.BrowserLoadScreen.activeSelf);
		Host.Run(0.2f);
		Assert.False(nm.BrowserLoadScreen.activeSelf);
	}

	[Fact]
	public void ConnectToServer_joins_RoomGF_opens_a_map_and_shows_the_team_panel()
	{
		PlayerPrefs.SetString("nickname", "Nour");
		var nm = Menu();
		Frames();
		var status = nm.ImgLoad.GetComponent<Text>();
		// Before the lobby is joined, server 0 only asks for another click. Inside the lobby,
		// server 1 is reported offline and server 0 connects.
		nm.ConnectToServer(0);
		Assert.Equal("Click Again!", status.text);

		nm.AttemptToJoinLobby();
		Frames();
		nm.ConnectToServer(1);
		Assert.Equal("Offline Server ;(", status.text);
		nm.ConnectToServer(0);
		Assert.Equal("Connecting...", status.text);
		Frames(2);
		Assert.True(PhotonNetwork.isMasterClient);
		Assert.False(nm.isInLobby);
		// Exactly one of the two maps is spawned.
		Assert.True((bool)GameObject.Find("MapEgy(Clone)") ^ (bool)GameObject.Find("MapDebug(Clone)"));
		Assert.Equal("Nour Joined The Server", nm.inJoinNotf.text);
		Frames();
		Assert.True(nm.inJoinNotf.GetComponent<Animator>().GetBool("AnimOn"));
		Assert.False(nm.Canv.activeSelf);
		Assert.False(nm.ServerBrowser.activeSelf);
		Assert.True(nm.TeamObject.activeSelf);
		// About five seconds after joining, the join notification and the static AnimOn flag are
		// both off again.
		Host.Run(5.1f);
		Assert.False(AnimTest.AnimOn);
		Assert.False(nm.inJoinNotf.GetComponent<Animator>().GetBool("AnimOn"));
	}

	[Fact]
	public void SetTeam_spawns_on_balanced_teams_and_warns_otherwise()
	{
		var nm = Menu();
		Frames();
		JoinRoomAsMaster();
		nm.SetTeam(2);
		Assert.Equal(2, PlayerPrefs.GetInt("myTeam"));
		Assert.True(nm.GUIPlayer.activeSelf);
		Assert.False(nm.TeamObject.activeSelf);
		var blue = GameObject.Find("BluePlayer(Clone)");
		Assert.Contains(blue.transform.position, nm.SpawnPoints.Select(p => p.position));

		// With no team stored and the player UI hidden, the next frame brings the team panel back.
		PlayerPrefs.SetInt("myTeam", 0);
		nm.GUIPlayer.SetActive(false);
		Frames();
		Assert.True(nm.TeamObject.activeSelf); // no team chosen in a room: the panel comes back
		// The first SetTeam(2) already spawned a blue player, so a second blue would make it two
		// to none. That choice is refused, while red is accepted and spawns.
		nm.SetTeam(2);
		Assert.Equal("Teams aren't balanced, please choose the opposite team", nm.WarnTeamT.text);
		Assert.Equal(0, PlayerPrefs.GetInt("myTeam"));
		nm.SetTeam(1);
		Assert.Equal("", nm.WarnTeamT.text);
		Assert.NotNull(GameObject.Find("RedPlayer(Clone)"));
	}

	[Fact]
	public void BackToMenu_closes_the_server_browser()
	{
		var nm = Menu();
		nm.Canv.SetActive(false);
		Frames();
		nm.BackToMenu();
		Assert.False(nm.ServerBrowser.activeSelf);
		Assert.True(nm.Canv.activeSelf);
	}

	[Fact]
	public void A_remote_player_who_leaves_takes_its_objects_and_buffered_RPCs()
	{
		var nm = Menu();
		Frames();
		JoinRoomAsMaster();
		var remote = Host.AddRemotePlayer();
		var avatar = Obj("SamPlayer");
		var view = Add<PhotonView>(avatar);
		view.TransferOwnership(remote);
		// Both Notf calls are buffered, one from the remote player and one from the local player,
		// so the test can check that only the remote one is dropped.
		Host.RemoteRPC(remote, nm.GetComponent<PhotonView>(), "Notf", PhotonTargets.AllBuffered, "Sam");
		nm.GetComponent<PhotonView>().RPC("Notf", PhotonTargets.AllBuffered, "Me");
		// Leaving removes the remote player's objects and its buffered calls, and the local
		// buffered call stays.
		Host.RemotePlayerLeaves(remote);
		Frames();
		Assert.False(avatar);
		Assert.DoesNotContain(Host.BufferedRPCs, b => b.sender == remote);
		Assert.Contains(Host.BufferedRPCs, b => b.sender == PhotonNetwork.player);
	}
}
