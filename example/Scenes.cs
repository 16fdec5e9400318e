/*
 * Builds the scenes by hand: Obj makes a GameObject with an optional tag and parent, Add attaches
 * a component and then fills the fields an inspector would, and Prefab gives an object a
 * PhotonView and registers it with Host for network cloning. Login and Menu wire Mysql's and
 * NetworkManager's fields. Flags, Sign and GameMod build the capture zones, their icons and the
 * score HUD, and Program calls these in the order the game reaches each scene.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

// The scenes' objects, with the game's scripts wired as the scenes wire them.
public static class Scenes
{
	public static GameObject Obj(string name, string tag = null, GameObject parent = null)
	{
		var go = new GameObject(name);
		// Without a tag the object keeps "Untagged"; the parent is set through transform.parent,
		// which keeps the new object's world position at the origin.
		if (tag != null) go.tag = tag;
		if (parent != null) go.transform.parent = parent.transform;
		return go;
	}

	// AddComponent, then the fields the inspector would set.
	public static T Add<T>(GameObject go, Action<T> inspector = null) where T : Component
	{
		T c = go.AddComponent<T>();
		// This engine's AddComponent runs no Awake, so the callback sets every field before the
		// component's own messages can run.
		inspector?.Invoke(c);
		return c;
	}

	public static Text Text(string name = "Text") { return Add<Text>(Obj(name)); }

	public static GameObject Prefab(string name, string tag = null)
	{
		var go = Obj(name, tag);
		Add<PhotonView>(go);
		return Host.RegisterPrefab(go);
	}

	// A team's player: the root counts as a player and keeps its score, its body stands in the flags' zones.
	static GameObject PlayerPrefab(string name, string team)
	{
		var player = Prefab(name, "Player");
		Add<information>(player);
		// The team tag (BlueTeam or RedTeam) is on Body, while the root carries Player.
		var body = Obj("Body", team, player);
		Add<Collider>(body); Add<PhotonView>(body);
		return player;
	}

	public static Mysql Login()
	{
		return Add<Mysql>(Obj("Mysql"), m =>
		{
			m.EmailField = Text("Email"); m.PasswordField = Text("Password"); m.OutPutField = Text("Output");
			m.r_EmailField = Text("RegEmail"); m.r_PasswordField = Text("RegPassword"); m.r_NickNameField = Text("RegNick");
			// Each input field shows its text through the matching Text, so setting
			// Set_EmailField.text also changes EmailField.text.
			m.Set_EmailField = Add<InputField>(Obj("EmailInput"), f => f.textComponent = m.EmailField);
			m.Set_PassField = Add<InputField>(Obj("PassInput"), f => f.textComponent = m.PasswordField);
			m.RememberEmail = Add<Toggle>(Obj("Remember")); m.Autologin = Add<Toggle>(Obj("AutoLogin"));
			m.LoginCanvas = Obj("LoginCanvas"); m.RegisterCanvas = Obj("RegisterCanvas");
		});
	}

	public static NetworkManager Menu()
	{
		var nm = Add<NetworkManager>(Obj("NetworkManager"), n =>
		{
			n.BrowserLoadScreen = Obj("BrowserLoadScreen"); n.Canv = Obj("Canv"); n.ServerBrowser = Obj("ServerBrowser");
			n.HighScores = Obj("HighScores"); n.ImgLoad = Obj("ImgLoad"); n.GUIPlayer = Obj("GUIPlayer"); n.TeamObject = Obj("TeamPanel");
			n.BluePlayer = PlayerPrefab("BluePlayer", "BlueTeam"); n.RedPlayer = PlayerPrefab("RedPlayer", "RedTeam");
			n.SpawnPoints = new Transform[9];
			// Nine points along x, 10 apart, at z -30; for example, Spawn3 stands at (30, 0, -30).
			for (int i = 0; i < 9; i++) { n.SpawnPoints[i] = Obj("Spawn" + i).transform; n.SpawnPoints[i].position = new Vector3(i * 10, 0, -30); }
			n.PlayerStuts = new Text[5];
			for (int i = 0; i < 5; i++) n.PlayerStuts[i] = Text("Stat" + i);
			n.Countery = new Sprite[121];
			string[] codes = { "eg", "fr", "us" };
			// Only the first three sprites have a code name (eg, fr, us); the rest are named flag3
			// to flag120.
			for (int i = 0; i < 121; i++) n.Countery[i] = new Sprite { name = i < codes.Length ? codes[i] : "flag" + i };
			// Runs after the fields above are set, so only public Text and Image fields that are
			// still null get a new object named after the field; arrays such as PlayerStuts are
			// untouched.
			foreach (var f in typeof(NetworkManager).GetFields())
			{
				if (f.FieldType == typeof(Text) && f.GetValue(n) == null) f.SetValue(n, Text(f.Name));
				if (f.FieldType == typeof(Image) && f.GetValue(n) == null) f.SetValue(n, Add<Image>(Obj(f.Name)));
			}
		});
		Add<Text>(nm.ImgLoad);
		Add<Text>(Obj("ScoreKill", null, nm.GUIPlayer)); // the HUD's kill count
		Add<PhotonView>(nm.gameObject);
		Add<AudioSource>(nm.gameObject);
		// inJoinNotf comes from the reflection loop, so these components can be added only after
		// the callback has run.
		Add<Animator>(nm.inJoinNotf.gameObject);
		Add<AnimTest>(nm.inJoinNotf.gameObject);
		nm.HighScores.SetActive(false); nm.GUIPlayer.SetActive(false); nm.TeamObject.SetActive(false);
		Prefab("MapEgy"); Prefab("MapDebug");
		return nm;
	}

	static readonly Type[] FlagTypes = { typeof(FlagFunction), typeof(FlagFunction2), typeof(FlagFunction3) };

	/// <summary>The map's three flags, Flag, Flag2 and Flag3, 100 apart, each a trigger zone of radius 5.</summary>
	public static GameObject[] Flags()
	{
		// These two sliders go to no field here; only the second flag's slider is assigned below.
		Add<Slider>(Obj("CaptureProgress")); Add<Slider>(Obj("CaptureProgress3"));
		var flags = new GameObject[3];
		for (int i = 0; i < 3; i++)
		{
			var go = flags[i] = Obj(i == 0 ? "Flag" : "Flag" + (i + 1));
			// The flags sit at x 0, 100 and 200, far wider apart than their radius of 5, so no
			// point lies in two zones.
			go.transform.position = new Vector3(i * 100, 0, 0);
			Add<PhotonView>(go); Add<Renderer>(go);
			Add<SphereCollider>(go, c => { c.isTrigger = true; c.radius = 5; });
			// This uses dynamic because each flag has its own script type, so a wrong field name
			// fails only when this line runs.
			dynamic flag = go.AddComponent(FlagTypes[i]);
			flag.materials = new[] { new Material { name = "red" }, new Material { name = "white" }, new Material { name = "blue" } };
			if (i == 1) flag.CaptureProgress = Add<Slider>(Obj("CaptureProgress2"));
		}
		return flags;
	}

	public static Image Sign(Type signType, GameObject flag)
	{
		var image = Add<Image>(Obj(signType.Name));
		dynamic sign = image.gameObject.AddComponent(signType);
		sign.FlagIcons = new[] { new Sprite { name = "red" }, new Sprite { name = "none" }, new Sprite { name = "blue" } };
		sign.TheFlag = flag.transform;
		return image;
	}

	public static GameModFunctions GameMod()
	{
		var fader = Obj("Fader");
		Add<GUITexture>(fader);
		var mod = Add<GameModFunctions>(Obj("GameMod"), g =>
		{
			g.TheFader = fader; g.GUIWin = Obj("GUIWin"); g.BlueWon = Obj("BlueWon"); g.RedWon = Obj("RedWon");
			g.TeamBlueScoreBar = Add<Slider>(Obj("BlueBar")); g.TeamRedScoreBar = Add<Slider>(Obj("RedBar"));
			g.TeamBlueScoreText = Text("BlueScore"); g.TeamRedScoreText = Text("RedScore");
		});
		Add<PhotonView>(mod.gameObject);
		mod.GUIWin.SetActive(false); mod.BlueWon.SetActive(false); mod.RedWon.SetActive(false);
		return mod;
	}
}
