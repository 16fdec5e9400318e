// Stand-in of Unity's engine services (PlayerPrefs in memory, Debug to the console, Application,
// Screen, settings) and plain holders of state for rendering and sound: nothing is drawn or heard.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public sealed class PlayerPrefs
	{
		/// <summary>
		/// Values live only in this dictionary for the process in this stub, unlike Unity, which
		/// keeps them on disk between runs.
		/// </summary>
		static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();
		public static void SetInt(string key, int value) { prefs[key] = value; }
		public static int GetInt(string key) { return prefs.TryGetValue(key, out object v) && v is int i ? i : 0; }
		public static void SetString(string key, string value) { prefs[key] = value; }
		public static string GetString(string key) { return prefs.TryGetValue(key, out object v) && v is string s ? s : ""; }
		public static void DeleteAll() { prefs.Clear(); }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}

	public static class Application
	{
		internal static bool loading;
		static string data;
		public static int loadedLevel { get; private set; }
		public static string loadedLevelName { get; private set; }
		public static int targetFrameRate { get; set; }

		/// <summary>A folder of the player's data; a new one after each reset.</summary>
		public static string dataPath { get { return data ?? (data = Directory.CreateTempSubdirectory("unity-data").FullName); } }

		internal static void Reset() { loading = false; data = null; loadedLevel = -1; loadedLevelName = ""; }

		// The scene's objects end at the frame's end.
		public static void LoadLevel(int index) { loadedLevel = index; loadedLevelName = ""; loading = true; }
		/// <summary>
		/// Loading by name leaves loadedLevel at -1 in this stub, unlike Unity, which sets it to
		/// the scene's build index.
		/// </summary>
		public static void LoadLevel(string name) { loadedLevel = -1; loadedLevelName = name; loading = true; }
	}

	public static class Screen
	{
		/// <summary>
		/// A fixed 1280 by 720 in this stub, unlike Unity, which gives the window's actual size.
		/// </summary>
		public static int width { get { return 1280; } }
		public static int height { get { return 720; } }
	}

	public static class Cursor { public static bool visible { get; set; } = true; }

	public static class AudioListener { public static float volume { get; set; } = 1; }

	public enum QualityLevel { Fastest, Fast, Simple, Good, Beautiful, Fantastic }

	public static class QualitySettings
	{
		public static QualityLevel currentLevel { get; set; } = QualityLevel.Good;
		public static int vSyncCount { get; set; }
	}

	public sealed class HostData { }

	public enum CameraClearFlags { Skybox = 1, SolidColor = 2 }

	public class Camera : Behaviour
	{
		public CameraClearFlags clearFlags = CameraClearFlags.Skybox;
		public float fieldOfView = 60;
		public Rect pixelRect;
	}

	public class Texture : Object { }
	public class Material : Object { }
	public class Sprite : Object { }
	public class AudioClip : Object { }
	public class AnimationClip : Object { }

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material sharedMaterial;
	}

	public class GUITexture : Behaviour
	{
		public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
		public Rect pixelInset;
	}

	public class Animator : Behaviour
	{
		public float speed = 1;
		Dictionary<string, bool> bools = new Dictionary<string, bool>();
		public void SetBool(string name, bool value) { bools[name] = value; }
		public bool GetBool(string name) { return bools.TryGetValue(name, out bool v) && v; }
	}

	public sealed class AnimationState
	{
		public string name;
		public float speed = 1;
	}

	public class Animation : Behaviour, IEnumerable
	{
		List<AnimationState> states = new List<AnimationState>();
		/// <summary>
		/// The clip itself is ignored and only the name is kept in this stub, unlike Unity, which
		/// stores the clip to play.
		/// </summary>
		public void AddClip(AnimationClip clip, string newName) { states.Add(new AnimationState { name = newName }); }
		public AnimationState this[string name] { get { return states.FirstOrDefault(s => s.name == name); } }
		public IEnumerator GetEnumerator() { return states.GetEnumerator(); }
	}

	public class AudioSource : Behaviour
	{
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { }
	}

	public class ParticleSystem : Component
	{
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; }
	}

	public class Canvas : Behaviour { }
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";
		public Color color = new Color(0, 0, 0);
	}

	public class Slider : Behaviour { public float value; }
	public class Image : Behaviour { public Sprite sprite; }
	public class InputField : Behaviour
	{
		string value = "";
		/// <summary>The Text that shows what is typed; the scene wires it.</summary>
		public Text textComponent;
		public string text { get { return value; } set { this.value = value; if (textComponent) textComponent.text = value; } }
	}
	public class Toggle : Behaviour { public bool isOn; }
}

namespace UnityEngine.EventSystems
{
	public enum EventTriggerType { PointerClick = 4 }

	public class EventTrigger : MonoBehaviour
	{
		public List<Entry> delegates = new List<Entry>();

		public class Entry { public EventTriggerType eventID; }
	}
}
