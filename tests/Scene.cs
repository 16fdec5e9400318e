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

	protected static void Frames(int n = 1, float dt = 0.02f) { for (int i = 0; i < n; i++) Host.Frame(dt); }
}
