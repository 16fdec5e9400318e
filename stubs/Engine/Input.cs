// Stand-in of Unity's input, as a device gives it; the host sets it (Host.Press, Host.SetAxis, ...).
using System.Collections.Generic;

namespace UnityEngine
{
	public enum KeyCode { LeftAlt = 308, Mouse0 = 323, Mouse1 = 324 }

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public int fingerId { get; set; }
		public TouchPhase phase { get; set; }
	}

	public static class Input
	{
		internal static HashSet<KeyCode> held = new HashSet<KeyCode>(), before = new HashSet<KeyCode>();
		internal static Dictionary<string, float> axes = new Dictionary<string, float>();
		internal static Touch[] touchList = new Touch[0];

		internal static void Reset() { held.Clear(); before.Clear(); axes.Clear(); touchList = new Touch[0]; }
		internal static void EndFrame() { before = new HashSet<KeyCode>(held); }

		public static bool GetKey(KeyCode key) { return held.Contains(key); }
		public static bool GetKeyDown(KeyCode key) { return held.Contains(key) && !before.Contains(key); }
		public static bool GetKeyUp(KeyCode key) { return !held.Contains(key) && before.Contains(key); }
		public static bool GetMouseButton(int button) { return held.Contains(KeyCode.Mouse0 + button); }
		/// <summary>
		/// The host's value comes back as set, with no smoothing, unlike Unity's GetAxis, which
		/// eases keyboard axes toward it.
		/// </summary>
		public static float GetAxis(string axisName) { return axes.TryGetValue(axisName, out float v) ? v : 0; }
		public static Touch[] touches { get { return touchList; } }
	}
}
