// Stand-in of Unity's scene objects: Object, GameObject, Component, Transform, Behaviour, MonoBehaviour.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SerializeField : Attribute { }

	public class Object
	{
		[NonSerialized] internal bool destroyed;
		[NonSerialized] string objectName;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		public static implicit operator bool(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }

		public static bool operator ==(Object a, Object b)
		{
			bool aNull = !a, bNull = !b;
			if (aNull || bNull) return aNull && bNull;
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) { return !(a == b); }

		/// <summary>
		/// Gives the bare name in this stub, unlike Unity, which adds the type in brackets.
		/// </summary>
		public override string ToString() { return name; }

		public static void Destroy(Object o)
		{
			// Destruction is immediate in this stub, unlike Unity, which ends the object after the
			// current frame's updates.
			if (!o) return;
			if (o is Component c && !(o is Transform)) { c.gameObject.components.Remove(c); o.destroyed = true; return; }
			GameObject go = o as GameObject;
			if (go == null) { o.destroyed = true; return; }
			foreach (Transform child in go.transform.children.ToArray()) Destroy(child.gameObject);
			go.transform.SetParentRaw(null);
			go.destroyed = true;
			foreach (Component c2 in go.components) c2.destroyed = true;
			Host.scene.Remove(go);
		}

		public static T Instantiate<T>(T original) where T : Object
		{
			GameObject go = original as GameObject ?? ((Component)(Object)original).gameObject;
			GameObject clone = GameObject.Clone(go);
			return original is GameObject ? (T)(Object)clone : (T)(Object)clone.GetComponent(original.GetType());
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			Object clone = Instantiate(original);
			Transform t = clone is GameObject g ? g.transform : ((Component)clone).transform;
			t.position = position;
			t.rotation = rotation;
			return clone;
		}
	}

	public sealed class GameObject : Object
	{
		[NonSerialized] internal List<Component> components = new List<Component>();
		[NonSerialized] internal bool isPrefab;
		bool self = true;
		public string tag = "Untagged";
		public Transform transform { get; private set; }

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Host.scene.Add(this);
		}

		public bool activeSelf { get { return self; } }
		// A prefab, and all under it, is no scene object.
		public bool activeInHierarchy { get { return self && !destroyed && (transform.parent == null ? !isPrefab : transform.parent.gameObject.activeInHierarchy); } }
		public bool active { get { return activeInHierarchy; } }
		/// <summary>
		/// Only the flag changes in this stub; no OnEnable or OnDisable runs, unlike Unity's
		/// SetActive.
		/// </summary>
		public void SetActive(bool value) { self = value; }

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component AddComponent(Type type)
		{
			GameObject before = Component.constructing;
			Component.constructing = this;
			Component c;
			// No Awake runs here in this stub, unlike Unity, whose AddComponent wakes a component
			// on an active object at once.
			try { c = (Component)Activator.CreateInstance(type, true); }
			catch (TargetInvocationException e) { throw e.InnerException; }
			finally { Component.constructing = before; }
			components.Add(c);
			return c;
		}

		public T GetComponent<T>()
		{
			foreach (Component c in components) if (c is T t) return t;
			return default(T);
		}

		public T[] GetComponents<T>() { return components.OfType<T>().ToArray(); }
		public Component GetComponent(Type type) { return components.FirstOrDefault(type.IsInstanceOfType); }

		public void SendMessage(string methodName, object value = null)
		{
			foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToArray())
				Host.Call(b, methodName, value == null ? new object[0] : new[] { value });
		}

		/// <summary>
		/// Matches the name only, so a path with "/" finds nothing, unlike Unity's Find;
		/// Transform.Find below behaves the same way.
		/// </summary>
		public static GameObject Find(string name) { return Host.Active().FirstOrDefault(g => g.name == name); }
		public static GameObject FindWithTag(string tag) { return FindGameObjectWithTag(tag); }
		public static GameObject FindGameObjectWithTag(string tag) { return Host.Active().FirstOrDefault(g => g.tag == tag); }
		public static GameObject[] FindGameObjectsWithTag(string tag) { return Host.Active().Where(g => g.tag == tag).ToArray(); }

		// Unity's Instantiate: the object, its children and its components' serialized fields.
		internal static GameObject Clone(GameObject original)
		{
			var map = new Dictionary<Object, Object>();
			GameObject root = CloneTree(original, null, map);
			root.name = original.name + "(Clone)";
			foreach (var pair in map.ToArray())
			{
				if (!(pair.Key is Component from) || from is Transform) continue;
				for (Type t = from.GetType(); t != typeof(Object); t = t.BaseType)
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						if (f.IsNotSerialized || f.IsInitOnly) continue;
						bool engineType = t.Assembly == typeof(Object).Assembly;
						if (!engineType && !f.IsPublic && f.GetCustomAttribute<SerializeField>() == null) continue;
						f.SetValue(pair.Value, Remap(f.GetValue(from), map));
					}
			}
			foreach (Component c in map.Values.OfType<MonoBehaviour>()) if (c.gameObject.activeInHierarchy) Host.Wake((MonoBehaviour)c);
			return root;
		}

		static GameObject CloneTree(GameObject original, Transform parent, Dictionary<Object, Object> map)
		{
			var go = new GameObject(original.name) { tag = original.tag, self = original.self };
			map[original] = go;
			map[original.transform] = go.transform;
			go.transform.SetParentRaw(parent);
			go.transform.localPosition = original.transform.localPosition;
			go.transform.localRotation = original.transform.localRotation;
			foreach (Component c in original.components)
				if (!(c is Transform)) map[c] = go.AddComponent(c.GetType());
			foreach (Transform child in original.transform.children) CloneTree(child.gameObject, go.transform, map);
			return go;
		}

		static object Remap(object value, Dictionary<Object, Object> map)
		{
			if (value is Object o) return map.TryGetValue(o, out Object to) ? to : o;
			// Lists, and arrays with no element inside the cloned tree, stay shared with the
			// original in this stub, unlike Unity, whose clone gets its own copies.
			if (value is Object[] array && array.Any(e => e != null && map.ContainsKey(e)))
			{
				var copy = (Object[])array.Clone();
				for (int i = 0; i < copy.Length; i++) copy[i] = (Object)Remap(copy[i], map);
				return copy;
			}
			return value;
		}
	}

	public class Component : Object
	{
		[ThreadStatic] internal static GameObject constructing;
		[NonSerialized] readonly GameObject owner;

		// Unity sets a component's object before its constructor runs.
		public Component() { owner = constructing; }

		public GameObject gameObject { get { return owner; } }
		public Transform transform { get { return owner.transform; } }
		public string tag { get { return owner.tag; } set { owner.tag = value; } }
		public override string name { get { return owner.name; } set { owner.name = value; } }
		public bool CompareTag(string t) { return owner.tag == t; }
		public T GetComponent<T>() { return owner.GetComponent<T>(); }

		public Component GetComponentInParent(Type type)
		{
			for (Transform t = transform; t != null; t = t.parent)
			{
				Component c = t.gameObject.GetComponent(type);
				if (c) return c;
			}
			return null;
		}
	}

	public class Transform : Component
	{
		[NonSerialized] Transform parentT;
		[NonSerialized] internal List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;

		internal void SetParentRaw(Transform p)
		{
			if (parentT != null) parentT.children.Remove(this);
			parentT = p;
			if (p != null) p.children.Add(this);
		}

		// Keeps the world position and rotation, as Unity's parent setter does.
		public Transform parent
		{
			get { return parentT; }
			set { Vector3 p = position; Quaternion r = rotation; SetParentRaw(value); position = p; rotation = r; }
		}

		public Vector3 position
		{
			get { return parentT == null ? localPosition : parentT.rotation * localPosition + parentT.position; }
			set { localPosition = parentT == null ? value : Quaternion.Inverse(parentT.rotation) * (value - parentT.position); }
		}

		public Quaternion rotation
		{
			get { return parentT == null ? localRotation : parentT.rotation * localRotation; }
			set { localRotation = parentT == null ? value : Quaternion.Inverse(parentT.rotation) * value; }
		}

		public Vector3 eulerAngles { get { return rotation.eulerAngles; } }
		public Vector3 localEulerAngles { get { return localRotation.eulerAngles; } set { localRotation = Quaternion.Euler(value); } }
		public Vector3 forward { get { return rotation * Vector3.forward; } }

		public void Rotate(Vector3 axis, float angle) { localRotation = localRotation * Quaternion.AngleAxis(angle, axis); }

		public Transform Find(string childName) { return children.FirstOrDefault(c => c.name == childName); }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
		public bool isActiveAndEnabled { get { return enabled && gameObject.activeInHierarchy; } }
	}

	public class MonoBehaviour : Behaviour
	{
		[NonSerialized] internal bool awoken, started;

		public Coroutine StartCoroutine(IEnumerator routine) { return Host.StartCoroutine(this, routine); }
	}

	public class YieldInstruction { }

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal IEnumerator routine;
		internal MonoBehaviour owner;
		internal object waitFor;
		internal float until;
		internal int frame;
		internal bool done;
	}
}
