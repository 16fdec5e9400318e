// Stand-in of Photon PUN: one local client and the room server in one process. Callbacks arrive at
// the start of the next frame, as the client's event loop would deliver them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

namespace Photon
{
	public class MonoBehaviour : UnityEngine.MonoBehaviour { }
}

[AttributeUsage(AttributeTargets.Method)]
public sealed class PunRPC : Attribute { }

public enum PhotonTargets { All, AllBuffered, AllViaServer }

public sealed class PhotonMessageInfo { }

public sealed class PhotonPlayer
{
	internal PhotonPlayer() { }
}

public sealed class PhotonStream
{
	internal readonly List<object> data;
	int next;
	public bool isWriting { get; private set; }
	internal PhotonStream(bool write, List<object> incoming) { isWriting = write; data = incoming ?? new List<object>(); }
	public void Serialize(ref Vector3 v) { if (isWriting) data.Add(v); else v = (Vector3)data[next++]; }
	public void Serialize(ref Quaternion q) { if (isWriting) data.Add(q); else q = (Quaternion)data[next++]; }
}

public class PhotonView : Photon.MonoBehaviour
{
	static int lastId;
	internal static Dictionary<int, PhotonView> views = new Dictionary<int, PhotonView>();
	[NonSerialized] readonly int id;
	[NonSerialized] PhotonPlayer ownerPlayer;

	public PhotonView() { id = ++lastId; views[id] = this; ownerPlayer = PhotonNetwork.spawning; }

	public int viewID { get { return id; } }
	/// <summary>The owning player; null while the room owns it.</summary>
	public PhotonPlayer owner { get { return ownerPlayer; } }
	public bool isMine { get { return ownerPlayer == null ? PhotonNetwork.isMasterClient : ownerPlayer == PhotonNetwork.player; } }
	public void TransferOwnership(PhotonPlayer newOwner) { ownerPlayer = newOwner; }

	public static PhotonView Find(int viewID) { return views.TryGetValue(viewID, out PhotonView v) && v ? v : null; }

	public void RPC(string methodName, PhotonTargets target, params object[] parameters)
	{
		PhotonNetwork.Rpc(PhotonNetwork.player, this, methodName, target, parameters);
	}
}

public static class PhotonNetwork
{
	internal sealed class Room
	{
		public string name;
		public List<PhotonPlayer> players = new List<PhotonPlayer>();
		public PhotonPlayer master { get { return players.FirstOrDefault(); } }
	}

	internal sealed class Buffered
	{
		public PhotonPlayer sender;
		public int viewID;
		public string method;
	}

	internal static Dictionary<string, Room> rooms = new Dictionary<string, Room>();
	internal static Room room;
	internal static List<Buffered> buffered = new List<Buffered>();
	internal static PhotonPlayer spawning;
	static bool isConnected, inLobby;

	public static bool connected { get { return isConnected; } }
	public static bool insideLobby { get { return inLobby; } }
	public static bool inRoom { get { return room != null; } }
	public static PhotonPlayer player { get; private set; }
	public static int sendRate { get; set; } = 20;
	public static bool isMasterClient { get { return room != null && room.master == player; } }
	public static bool isNonMasterClientInRoom { get { return room != null && room.master != player; } }

	internal static void Reset()
	{
		rooms.Clear(); buffered.Clear(); PhotonView.views.Clear();
		room = null; spawning = null; isConnected = inLobby = false;
		player = new PhotonPlayer();
	}

	public static bool ConnectUsingSettings(string gameVersion)
	{
		// The game version is ignored and the lobby is always joined, with no OnConnectedToPhoton
		// first, unlike PUN.
		Host.Post(() => { isConnected = inLobby = true; Host.Broadcast("OnJoinedLobby"); });
		return true;
	}

	public static bool JoinRoom(string roomName)
	{
		if (!isConnected || room != null) return false;
		Host.Post(() =>
		{
			if (rooms.TryGetValue(roomName, out Room r)) Enter(r, false);
			else Host.Broadcast("OnPhotonJoinRoomFailed", new object[] { new object[] { (short)32758, "Game does not exist" } });
		});
		return true;
	}

	public static bool CreateRoom(string roomName)
	{
		if (!isConnected || room != null) return false;
		Host.Post(() =>
		{
			// The failure comes with no code and message in this stub, unlike PUN, which passes
			// them as an object[] argument.
			if (rooms.ContainsKey(roomName)) { Host.Broadcast("OnPhotonCreateRoomFailed"); return; }
			Enter(rooms[roomName] = new Room { name = roomName }, true);
		});
		return true;
	}

	static void Enter(Room r, bool created)
	{
		r.players.Add(player);
		room = r;
		inLobby = false;
		Host.Broadcast("OnLeftLobby");
		if (created) Host.Broadcast("OnCreatedRoom");
		Host.Broadcast("OnJoinedRoom");
	}

	public static void Disconnect()
	{
		Host.Post(() =>
		{
			if (!isConnected) return;
			bool wasInRoom = room != null, wasInLobby = inLobby;
			if (wasInRoom)
			{
				room.players.Remove(player);
				if (room.players.Count == 0) rooms.Remove(room.name);
				room = null;
			}
			isConnected = inLobby = false;
			if (wasInLobby) Host.Broadcast("OnLeftLobby");
			if (wasInRoom) Host.Broadcast("OnLeftRoom");
			Host.Broadcast("OnDisconnectedFromPhoton");
		});
	}

	/// <summary>Clones the prefab of that name, whose views the local player owns before they wake.</summary>
	public static GameObject Instantiate(string prefabName, Vector3 position, Quaternion rotation, int group)
	{
		spawning = player;
		GameObject go = InstantiateSceneObject(prefabName, position, rotation, group, null);
		spawning = null;
		return go;
	}

	public static GameObject InstantiateSceneObject(string prefabName, Vector3 position, Quaternion rotation, int group, object[] data)
	{
		// Any client may call this, and data and group are ignored, unlike PUN, which lets only
		// the master client instantiate scene objects.
		return (GameObject)UnityEngine.Object.Instantiate(Host.prefabs[prefabName], position, rotation);
	}

	public static void Destroy(GameObject go)
	{
		foreach (PhotonView v in go.GetComponentsInTree<PhotonView>()) buffered.RemoveAll(b => b.viewID == v.viewID);
		UnityEngine.Object.Destroy(go);
	}

	public static void DestroyPlayerObjects(PhotonPlayer owner)
	{
		foreach (PhotonView v in PhotonView.views.Values.ToArray())
			if (v && v.owner == owner) Destroy(v.gameObject);
	}

	public static void RemoveRPCs(PhotonPlayer sender) { buffered.RemoveAll(b => b.sender == sender); }

	static IEnumerable<T> GetComponentsInTree<T>(this GameObject go)
	{
		return go.GetComponents<T>().Concat(go.transform.children.SelectMany(c => c.gameObject.GetComponentsInTree<T>()));
	}

	internal static void Rpc(PhotonPlayer sender, PhotonView view, string method, PhotonTargets target, object[] args)
	{
		args = args ?? new object[0];
		if (target == PhotonTargets.AllBuffered) buffered.Add(new Buffered { sender = sender, viewID = view.viewID, method = method });
		// Every target runs at once on this client; AllViaServer does not wait for the server's
		// echo as it does in PUN.
		foreach (UnityEngine.MonoBehaviour b in view.gameObject.GetComponents<UnityEngine.MonoBehaviour>())
			foreach (MethodInfo m in b.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
				if (m.Name == method && m.GetCustomAttribute<PunRPC>() != null && Fits(m.GetParameters(), args))
					Host.Invoke(b, m, args);
	}

	static bool Fits(ParameterInfo[] ps, object[] args)
	{
		// The argument count must match exactly, so a method with a trailing PhotonMessageInfo is
		// never called, unlike PUN, which fills that argument in.
		if (ps.Length != args.Length) return false;
		for (int i = 0; i < ps.Length; i++)
			if (args[i] != null && !ps[i].ParameterType.IsInstanceOfType(args[i])) return false;
		return true;
	}
}
