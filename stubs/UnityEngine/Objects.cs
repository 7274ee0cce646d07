// Stand-in for the Unity engine (UnityEngine): objects, components, transforms and the scene they
// live in. Not Unity's code: a plain replacement, written from the game's scripts, that lets them run
// without the engine. Host.cs runs the frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		public virtual string name { get; set; }

		// A destroyed object equals null, as in Unity.
		public static bool operator ==(Object a, Object b)
		{
			bool aNull = a is null || a.destroyed, bNull = b is null || b.destroyed;
			return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return o != null; }

		public static Object Instantiate(Object original) { return Host.Instantiate(original); }
		public static void Destroy(Object obj) { Destroy(obj, 0f); }
		public static void Destroy(Object obj, float t) { Host.Destroy(obj, t); }
		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject ?? ((Component)target).gameObject;
			go.transform.root.gameObject.kept = true;
		}

		internal Object Copy() { return (Object)MemberwiseClone(); }
		public override string ToString() { return name; }
	}

	public sealed class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		internal bool active = true, kept, inScene;
		public string tag = "Untagged";
		public Transform transform { get; internal set; }
		public GameObject gameObject { get { return this; } }

		public GameObject(string name) : this(name, true) { }
		internal GameObject(string name, bool inScene)
		{
			this.name = name;
			this.inScene = inScene;
			transform = (Transform)Add(new Transform());
			if (inScene) Host.objects.Add(this);
		}

		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy
		{
			get { return active && !destroyed && inScene && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}
		public void SetActive(bool value) { active = value; }

		public static GameObject Find(string name) { return Host.ActiveObjects().FirstOrDefault(o => o.name == name); }
		public static GameObject FindGameObjectWithTag(string tag) { return FindGameObjectsWithTag(tag).FirstOrDefault(); }
		public static GameObject[] FindGameObjectsWithTag(string tag) { return Host.ActiveObjects().Where(o => o.tag == tag).ToArray(); }

		public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }
		internal Component GetComponent(Type type) { return components.FirstOrDefault(c => type.IsInstanceOfType(c) && !c.destroyed); }
		public T GetComponentInChildren<T>() where T : Component
		{
			if (!activeInHierarchy) return null;
			return GetComponent<T>() ?? transform.children.Select(c => c.gameObject.GetComponentInChildren<T>()).FirstOrDefault(c => c != null);
		}

		public T AddComponent<T>() where T : Component, new() { return (T)Add(new T()); }
		internal Component Add(Component c)
		{
			c.gameObject = this;
			Transform t = c as Transform;
			if (t != null && transform != null)
			{
				// A RectTransform takes the place of the plain Transform.
				t.SetParent(transform.parent);
				t.position = transform.position;
				t.eulerAngles = transform.eulerAngles;
				foreach (Transform child in transform.children.ToArray()) child.SetParent(t);
				transform.SetParent(null);
				components.Remove(transform);
				components.Insert(0, t);
				transform = t;
			}
			else if (t != null) { components.Insert(0, t); }
			else components.Add(c);
			return c;
		}

		// Calls the method on each script of the object; the value goes to a method that takes one.
		public void SendMessage(string methodName) { SendMessage(methodName, null); }
		public void SendMessage(string methodName, object value)
		{
			bool received = false;
			foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToList())
			{
				var method = Host.FindMethod(b.GetType(), methodName);
				if (method == null) continue;
				received = true;
				Host.Call(b, method, value);
			}
			if (!received) Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
		public T GetComponentInChildren<T>() where T : Component { return gameObject.GetComponentInChildren<T>(); }
		public void SendMessage(string methodName) { gameObject.SendMessage(methodName, null); }
		public void SendMessage(string methodName, object value) { gameObject.SendMessage(methodName, value); }
		// A copy made by Instantiate drops what belongs to the original alone.
		internal virtual void OnCopied() { }
	}

	public class Behaviour : Component
	{
		public bool enabled { get; set; } = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		public void Invoke(string methodName, float time) { Host.timers.Add(new Host.Timer { owner = this, method = methodName, due = Host.time + time }); }
		public bool IsInvoking(string methodName) { return Host.timers.Any(t => t.owner == this && t.method == methodName); }
		public Coroutine StartCoroutine(string methodName) { return StartCoroutine((IEnumerator)Host.Call(this, Host.FindMethod(GetType(), methodName), null)); }
		public Coroutine StartCoroutine(IEnumerator routine) { return Host.StartCoroutine(this, routine); }
		internal override void OnCopied() { awoken = started = false; }
	}

	// Position and angles are kept relative to the parent, so a child follows it (without turning with it).
	public class Transform : Component
	{
		Transform parentTransform;
		internal List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		Vector3 localAngles;

		public Vector3 position
		{
			get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
			set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
		}
		public Vector3 localEulerAngles { get { return Wrap(localAngles); } set { localAngles = value; } }
		public Vector3 eulerAngles
		{
			get { return Wrap(parentTransform == null ? localAngles : parentTransform.eulerAngles + localAngles); }
			set { localAngles = parentTransform == null ? value : value - parentTransform.eulerAngles; }
		}
		public void Rotate(Vector3 angles) { localAngles += angles; }
		public void Rotate(float x, float y, float z) { Rotate(new Vector3(x, y, z)); }

		public Transform parent { get { return parentTransform; } set { SetParent(value); } }
		public Transform root { get { return parentTransform == null ? this : parentTransform.root; } }
		public Transform GetChild(int index) { return children[index]; }

		// By default the object keeps its place in the world, else its place relative to the parent.
		public void SetParent(Transform newParent) { SetParent(newParent, true); }
		public void SetParent(Transform newParent, bool worldPositionStays)
		{
			Vector3 at = position, angles = eulerAngles;
			if (parentTransform != null) parentTransform.children.Remove(this);
			parentTransform = newParent;
			if (newParent != null) newParent.children.Add(this);
			if (!worldPositionStays) return;
			position = at;
			eulerAngles = angles;
		}
		public void DetachChildren() { foreach (Transform child in children.ToArray()) child.SetParent(null); }

		internal override void OnCopied()
		{
			parentTransform = null;
			children = new List<Transform>();
		}
		static Vector3 Wrap(Vector3 v) { return new Vector3(Mathf.Repeat(v.x, 360), Mathf.Repeat(v.y, 360), Mathf.Repeat(v.z, 360)); }
	}

	// A UI transform: a rectangle of sizeDelta centred on its position.
	public class RectTransform : Transform
	{
		public Vector2 sizeDelta = new Vector2(100, 100);
		public Rect rect { get { return new Rect(-sizeDelta.x / 2, -sizeDelta.y / 2, sizeDelta.x, sizeDelta.y); } }

		// Bottom-left, top-left, top-right, bottom-right.
		public void GetWorldCorners(Vector3[] corners)
		{
			Vector3 p = position;
			float w = sizeDelta.x / 2, h = sizeDelta.y / 2;
			corners[0] = new Vector3(p.x - w, p.y - h, p.z);
			corners[1] = new Vector3(p.x - w, p.y + h, p.z);
			corners[2] = new Vector3(p.x + w, p.y + h, p.z);
			corners[3] = new Vector3(p.x + w, p.y - h, p.z);
		}
	}
}
