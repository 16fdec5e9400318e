/*
 * Base class for every test. Its constructor resets the host and the static fields that the game
 * scripts share. Its helpers build a locally owned player, join a room as master client and step
 * frames.
 */
using System;
using UnityEngine;
using Xunit;
using static Scenes;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts from a fresh stand-in and builds its objects as the scene would.
public abstract class Scene
{
	protected Scene()
	{
		// Static flags outlive a test in this process, so each one is cleared before the next test
		// builds its scene.
		Host.Reset();
		TouchControls.Fire1Pressed = TouchControls.RightClickedPressed = TouchControls.OpenScop = false;
		TouchControls.is_G_Pressed = TouchControls.is_G2_Pressed = TouchControls.is_G3_Pressed = false;
		AnimTest.AnimOn = false;
		PackageSpawner.PackagesInScene = 0;
	}

	protected static GameObject OwnPlayer()
	{
		var player = Obj("Player", "Player");
		Add<PhotonView>(player).TransferOwnership(PhotonNetwork.player);
		return player;
	}

	protected static void JoinRoomAsMaster()
	{
		PhotonNetwork.ConnectUsingSettings("V1.0.4");
		Frames();
		PhotonNetwork.CreateRoom("RoomGF");
		Frames();
	}

	/// <summary>
	/// Each step advances the host by dt, which is 0.02 s unless a test passes another value.
	/// </summary>
	protected static void Frames(int n = 1, float dt = 0.02f) { for (int i = 0; i < n; i++) Host.Frame(dt); }
}
