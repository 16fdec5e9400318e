// Stand-in of the Unity player loop: the host (a test or the example) builds the scene, runs frames
// and gives the input. Not part of Unity's API.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.Advertisements;

namespace UnityEngine
{
	public static class Host
	{
		internal static List<GameObject> scene = new List<GameObject>();
		internal static Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();
		static List<Coroutine> coroutines = new List<Coroutine>();
		static Queue<Action> network = new Queue<Action>();
		static HashSet<(Collider, Collider)> contacts = new HashSet<(Collider, Collider)>();
		internal static int frameCount;

		/// <summary>Exceptions the scripts threw; Unity logs them and goes on.</summary>
		public static List<Exception> Errors = new List<Exception>();
		/// <summary>The outcome of the next ad shown; Finished when not set.</summary>
		public static ShowResult? NextAdResult;
		public static int AdsShown;

		public static void Reset()
		{
			scene.Clear(); prefabs.Clear(); coroutines.Clear(); network.Clear(); contacts.Clear(); Errors.Clear();
			frameCount = 0; Time.time = 0; Time.deltaTime = 0;
			Input.Reset(); PlayerPrefs.DeleteAll(); Application.Reset(); PhotonNetwork.Reset();
			NextAdResult = null; AdsShown = 0; Advertisement.initialized = false;
			AudioListener.volume = 1; Cursor.visible = true; QualitySettings.currentLevel = QualityLevel.Good;
		}

		/// <summary>Takes the object out of the scene and keeps it by name, as Unity's Resources folder does.</summary>
		public static GameObject RegisterPrefab(GameObject prefab)
		{
			scene.Remove(prefab);
			prefab.isPrefab = true;
			prefabs[prefab.name] = prefab;
			return prefab;
		}

		/// <summary>Runs one frame of the given length.</summary>
		public static void Frame(float deltaTime = 0.02f)
		{
			frameCount++;
			Time.deltaTime = deltaTime;
			Time.time += deltaTime;
			while (network.Count > 0) network.Dequeue()();
			foreach (MonoBehaviour b in Behaviours()) if (!b.awoken) Wake(b);
			foreach (MonoBehaviour b in Behaviours())
				if (b.enabled && !b.started && b.gameObject.activeInHierarchy) { b.started = true; Call(b, "Start"); }
			Send("FixedUpdate");
			Physics.Step(deltaTime, contacts);
			Send("Update");
			foreach (Coroutine c in coroutines.ToArray()) if (Ready(c)) Advance(c);
			coroutines.RemoveAll(c => c.done);
			Send("LateUpdate");
			Send("OnGUI");
			Input.EndFrame();
			if (Application.loading)
			{
				Application.loading = false;
				foreach (GameObject g in scene.ToArray()) if (g.transform.parent == null) Object.Destroy(g);
				coroutines.Clear();
			}
		}

		/// <summary>Runs frames for the given seconds of game time.</summary>
		public static void Run(float seconds, float deltaTime = 0.1f)
		{
			for (float t = 0; t < seconds - 1e-4f; t += deltaTime) Frame(deltaTime);
		}

		public static void Press(KeyCode key) { Input.held.Add(key); }
		public static void Release(KeyCode key) { Input.held.Remove(key); }
		public static void SetAxis(string axis, float value) { Input.axes[axis] = value; }
		public static void SetTouches(params Touch[] touches) { Input.touchList = touches; }

		// ---- the network stand-in's host side ----

		public static PhotonPlayer AddRemotePlayer()
		{
			var p = new PhotonPlayer();
			PhotonNetwork.room.players.Add(p);
			return p;
		}

		/// <summary>A room that a remote player created and holds before this client joins.</summary>
		public static PhotonPlayer AddRemoteRoom(string name)
		{
			var p = new PhotonPlayer();
			PhotonNetwork.rooms[name] = new PhotonNetwork.Room { name = name, players = { p } };
			return p;
		}

		public static void RemotePlayerLeaves(PhotonPlayer p)
		{
			Post(() => { PhotonNetwork.room.players.Remove(p); Broadcast("OnPhotonPlayerDisconnected", p); });
		}

		/// <summary>An RPC that a remote player sends.</summary>
		public static void RemoteRPC(PhotonPlayer sender, PhotonView view, string method, PhotonTargets target, params object[] args)
		{
			PhotonNetwork.Rpc(sender, view, method, target, args);
		}

		public static IEnumerable<(PhotonPlayer sender, int viewID, string method)> BufferedRPCs
		{
			get { return PhotonNetwork.buffered.Select(b => (b.sender, b.viewID, b.method)); }
		}

		/// <summary>What the owner's PhotonView writes, read back by its copy on another client.</summary>
		public static void Relay(PhotonView from, PhotonView to)
		{
			var write = new PhotonStream(true, null);
			foreach (MonoBehaviour b in from.gameObject.components.OfType<MonoBehaviour>().ToArray()) Call(b, "OnPhotonSerializeView", write, new PhotonMessageInfo());
			var read = new PhotonStream(false, write.data);
			foreach (MonoBehaviour b in to.gameObject.components.OfType<MonoBehaviour>().ToArray()) Call(b, "OnPhotonSerializeView", read, new PhotonMessageInfo());
		}

		// ---- the loop's parts ----

		internal static IEnumerable<GameObject> Active() { return scene.Where(g => g.activeInHierarchy).ToArray(); }

		static IEnumerable<MonoBehaviour> Behaviours()
		{
			return Active().SelectMany(g => g.components.OfType<MonoBehaviour>()).ToArray();
		}

		static void Send(string message)
		{
			foreach (MonoBehaviour b in Behaviours())
				if (b.started && b.enabled && b.gameObject.activeInHierarchy && !b.destroyed) Call(b, message);
		}

		internal static void Wake(MonoBehaviour b)
		{
			b.awoken = true;
			Call(b, "Awake");
			Call(b, "Main");
		}

		/// <summary>Sends a message to every active MonoBehaviour, as PUN does.</summary>
		internal static void Broadcast(string message, params object[] args)
		{
			foreach (MonoBehaviour b in Behaviours()) if (b.gameObject.activeInHierarchy) Call(b, message, args);
		}

		internal static void Post(Action a) { network.Enqueue(a); }

		static readonly Dictionary<(Type, string), MethodInfo[]> methods = new Dictionary<(Type, string), MethodInfo[]>();

		/// <summary>Calls a message method by name, public or not; one that returns IEnumerator runs as a coroutine.</summary>
		internal static void Call(MonoBehaviour b, string name, params object[] args)
		{
			Type type = b.GetType();
			if (!methods.TryGetValue((type, name), out MethodInfo[] found))
			{
				var list = new List<MethodInfo>();
				for (Type t = type; t != typeof(MonoBehaviour); t = t.BaseType)
					list.AddRange(t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.Where(m => m.Name == name && m.GetBaseDefinition().DeclaringType == m.DeclaringType));
				methods[(type, name)] = found = list.ToArray();
			}
			MethodInfo method = found.FirstOrDefault(m => m.GetParameters().Length == args.Length) ?? found.FirstOrDefault(m => m.GetParameters().Length == 0);
			if (method != null) Invoke(b, method, method.GetParameters().Length == 0 ? new object[0] : args);
		}

		internal static void Invoke(MonoBehaviour b, MethodInfo method, object[] args)
		{
			try
			{
				if (method.Invoke(b, args) is IEnumerator routine) StartCoroutine(b, routine);
			}
			catch (TargetInvocationException e) { Error(e.InnerException); }
		}

		static void Error(Exception e)
		{
			Errors.Add(e);
			Console.Error.WriteLine(e);
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			var c = new Coroutine { routine = routine, owner = owner };
			coroutines.Add(c);
			Advance(c);
			return c;
		}

		static bool Ready(Coroutine c)
		{
			if (c.done) return false;
			switch (c.waitFor)
			{
				case WaitForSeconds _: return Time.time >= c.until;
				case Coroutine inner: return inner.done;
				case WWW www: return www.isDone;
				default: return frameCount > c.frame;
			}
		}

		static void Advance(Coroutine c)
		{
			if (!c.owner || !c.owner.gameObject.activeInHierarchy) { c.done = true; return; }
			try
			{
				if (!c.routine.MoveNext()) { c.done = true; return; }
			}
			catch (Exception e) { c.done = true; Error(e); return; }
			c.waitFor = c.routine.Current;
			c.frame = frameCount;
			if (c.waitFor is WaitForSeconds w) c.until = Time.time + w.seconds;
			if (c.waitFor is IEnumerator nested) c.waitFor = StartCoroutine(c.owner, nested);
		}
	}
}
