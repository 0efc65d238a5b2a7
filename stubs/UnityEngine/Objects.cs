// Stand-in for the Unity engine's object model: Object, GameObject, Component, Behaviour, MonoBehaviour.
// Components and their lifecycle as Unity runs them (Awake/OnEnable on activation, Start before the first
// Update, Destroy at the end of the frame); no rendering. The frame loop itself is in Scene.cs.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		string objName = "";
		public virtual string name { get => objName; set => objName = value; }

		public static implicit operator bool(Object o) => !ReferenceEquals(o, null) && !o.destroyed;
		public static bool operator ==(Object a, Object b)
		{
			bool an = !a, bn = !b;
			return an || bn ? an && bn : ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) => !(a == b);
		public override bool Equals(object o) => o is Object u ? this == u : o == null && !this;
		public override int GetHashCode() => base.GetHashCode();
		public override string ToString() => name;

		public static void Destroy(Object o) { if (o) Scene.destroyQueue.Add(o); }
		public static void DestroyImmediate(Object o) => Scene.DestroyNow(o);
		/// <summary>
		/// Does nothing in this stub, unlike Unity, which keeps the object alive when a new scene
		/// loads.
		/// </summary>
		public static void DontDestroyOnLoad(Object o) { }
		public static Object Instantiate(Object original) => Scene.Instantiate(original, null, Quaternion.identity);
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) => Scene.Instantiate(original, position, rotation);
		public static Object FindObjectOfType(Type type) => Scene.LiveComponents().FirstOrDefault(type.IsInstanceOfType);
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool isAssetRoot;
		bool active = true;
		public int layer;
		public string tag = "Untagged";
		public Transform transform { get; }

		public GameObject() : this("New Game Object") { }
		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform();
			transform.go = this;
			components.Add(transform);
			Scene.roots.Add(this);
		}
		internal GameObject(string name, bool inScene) : this(name) { if (!inScene) Scene.roots.Remove(this); }

		public GameObject gameObject => this;
		public bool activeSelf => active;
		public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
		internal bool inScene { get { Transform r = transform.root; return !r.go.isAssetRoot && !r.go.destroyed && Scene.roots.Contains(r.go); } }
		internal bool live => !destroyed && activeInHierarchy && inScene;

		public void SetActive(bool value)
		{
			if (active == value) return;
			bool was = live;
			active = value;
			if (!was && live) Scene.Activate(this);
			else if (was && !live) Scene.Deactivate(this);
		}

		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
		public Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type, true);
			c.go = this;
			components.Add(c);
			if (live) Scene.Wake(c);
			return c;
		}
		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
		public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);
		public Component GetComponent(string type) => components.FirstOrDefault(c => c.GetType().Name == type);
		public T GetComponentInChildren<T>() => transform.GetComponentInChildren<T>();
		public T[] GetComponentsInChildren<T>(bool includeInactive = false) => transform.GetComponentsInChildren<T>(includeInactive);
		public bool CompareTag(string t) => tag == t;
		/// <summary>
		/// A method that no script has is silently skipped here, while Unity by default logs an
		/// error that the message has no receiver.
		/// </summary>
		public void SendMessage(string method, object value = null) => Scene.Send(this, method, value, true);

		/// <summary>
		/// Only a plain object name can match here, while Unity also reads a name containing '/' as
		/// a path through the hierarchy.
		/// </summary>
		public static GameObject Find(string name)
		{
			foreach (GameObject r in Scene.roots.ToArray())
			{
				GameObject f = FindIn(r, name);
				if (f) return f;
			}
			return null;
		}
		static GameObject FindIn(GameObject g, string name)
		{
			if (!g.activeSelf || g.destroyed) return null;
			if (g.name == name) return g;
			foreach (Transform c in g.transform.children)
			{
				GameObject f = FindIn(c.go, name);
				if (f) return f;
			}
			return null;
		}
	}

	public class Component : Object
	{
		internal GameObject go;
		public GameObject gameObject => go;
		public Transform transform => go.transform;
		public override string name { get => go.name; set => go.name = value; }
		public string tag { get => go.tag; set => go.tag = value; }
		public AudioSource audio => GetComponent<AudioSource>();
		public Renderer renderer => GetComponent<Renderer>();
		public Rigidbody rigidbody => GetComponent<Rigidbody>();
		public T GetComponent<T>() => go.GetComponent<T>();
		public Component GetComponent(Type type) => go.GetComponent(type);
		public Component GetComponent(string type) => go.GetComponent(type);
		public T GetComponentInChildren<T>() => GetComponentsInChildren<T>().FirstOrDefault();
		public Component GetComponentInChildren(Type type) => (Component)GetComponentsInChildren<Component>().FirstOrDefault(type.IsInstanceOfType);
		public T[] GetComponentsInChildren<T>(bool includeInactive = false)
		{
			var list = new List<T>();
			Collect(go, list, includeInactive);
			return list.ToArray();
		}
		static void Collect<T>(GameObject g, List<T> list, bool all)
		{
			if (!all && !g.activeInHierarchy) return;
			list.AddRange(g.components.OfType<T>());
			foreach (Transform c in g.transform.children) Collect(c.go, list, all);
		}
		public bool CompareTag(string t) => go.tag == t;
		public void SendMessage(string method, object value = null) => go.SendMessage(method, value);
	}

	public class Behaviour : Component
	{
		bool on = true;
		internal bool awoken, started;
		public bool enabled
		{
			get => on;
			set
			{
				if (on == value) return;
				on = value;
				if (awoken && go != null && go.live) Scene.Call(this, value ? "OnEnable" : "OnDisable");
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		public void Invoke(string method, float time) => Scene.invokes.Add(new Scene.Pending { target = this, method = method, due = Time.time + time });
		public void CancelInvoke() => Scene.invokes.RemoveAll(p => p.target == (object)this);
	}

	public class ScriptableObject : Object { }
	public class GUISkin : ScriptableObject { }
}
