using System;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts from a fresh stand-in and builds its objects as the scene would.
public abstract class Scene
{
	protected Scene()
	{
		Host.Reset();
		TouchControls.Fire1Pressed = TouchControls.RightClickedPressed = TouchControls.OpenScop = false;
		TouchControls.is_G_Pressed = TouchControls.is_G2_Pressed = TouchControls.is_G3_Pressed = false;
		AnimTest.AnimOn = false;
		PackageSpawner.PackagesInScene = 0;
	}

	protected static GameObject Obj(string name, string tag = null, GameObject parent = null)
	{
		var go = new GameObject(name);
		if (tag != null) go.tag = tag;
		if (parent != null) go.transform.parent = parent.transform;
		return go;
	}

	// AddComponent, then the fields the inspector would set.
	protected static T Add<T>(GameObject go, Action<T> inspector = null) where T : Component
	{
		T c = go.AddComponent<T>();
		inspector?.Invoke(c);
		return c;
	}

	protected static UnityEngine.UI.Text Text(string name = "Text") { return Add<UnityEngine.UI.Text>(Obj(name)); }

	protected static GameObject Prefab(string name, string tag = null)
	{
		var go = Obj(name, tag);
		Add<PhotonView>(go);
		return Host.RegisterPrefab(go);
	}

	protected static void JoinRoomAsMaster()
	{
		PhotonNetwork.ConnectUsingSettings("V1.0.4");
		Frames();
		PhotonNetwork.CreateRoom("RoomGF");
		Frames();
	}

	// The menu scene's NetworkManager, wired as the scene wires it.
	protected static NetworkManager Menu()
	{
		var nm = Add<NetworkManager>(Obj("NetworkManager"), n =>
		{
			n.BrowserLoadScreen = Obj("BrowserLoadScreen"); n.Canv = Obj("Canv"); n.ServerBrowser = Obj("ServerBrowser");
			n.HighScores = Obj("HighScores"); n.ImgLoad = Obj("ImgLoad"); n.GUIPlayer = Obj("GUIPlayer"); n.TeamObject = Obj("TeamPanel");
			n.BluePlayer = Prefab("BluePlayer", "Player"); n.RedPlayer = Prefab("RedPlayer", "Player");
			n.SpawnPoints = new Transform[9];
			for (int i = 0; i < 9; i++) { n.SpawnPoints[i] = Obj("Spawn" + i).transform; n.SpawnPoints[i].position = new Vector3(i * 10, 0, 0); }
			n.PlayerStuts = new UnityEngine.UI.Text[5];
			for (int i = 0; i < 5; i++) n.PlayerStuts[i] = Text("Stat" + i);
			n.Countery = new Sprite[121];
			string[] codes = { "eg", "fr", "us" };
			for (int i = 0; i < 121; i++) n.Countery[i] = new Sprite { name = i < codes.Length ? codes[i] : "flag" + i };
			foreach (var f in typeof(NetworkManager).GetFields())
			{
				if (f.FieldType == typeof(UnityEngine.UI.Text) && f.GetValue(n) == null) f.SetValue(n, Text(f.Name));
				if (f.FieldType == typeof(UnityEngine.UI.Image) && f.GetValue(n) == null) f.SetValue(n, Add<UnityEngine.UI.Image>(Obj(f.Name)));
			}
		});
		Add<UnityEngine.UI.Text>(nm.ImgLoad);
		Add<PhotonView>(nm.gameObject);
		Add<AudioSource>(nm.gameObject);
		Add<Animator>(nm.inJoinNotf.gameObject);
		Add<AnimTest>(nm.inJoinNotf.gameObject);
		nm.HighScores.SetActive(false); nm.GUIPlayer.SetActive(false); nm.TeamObject.SetActive(false);
		Prefab("MapEgy"); Prefab("MapDebug");
		return nm;
	}

	protected static void Frames(int n = 1, float dt = 0.02f) { for (int i = 0; i < n; i++) Host.Frame(dt); }
}
