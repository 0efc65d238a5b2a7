// Stand-in for the Unity engine's player loop: the loaded scene, script messages called by name through
// reflection (private methods too), Invoke timers, end-of-frame Destroy and Instantiate copying a prefab.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
	internal static class Scene
	{
		internal class Pending { public MonoBehaviour target; public string method; public float due; }

		internal static readonly List<GameObject> roots = new List<GameObject>();
		internal static readonly List<Object> destroyQueue = new List<Object>();
		internal static readonly List<Pending> invokes = new List<Pending>();
		static readonly Dictionary<(Type, string), MethodInfo[]> methods = new Dictionary<(Type, string), MethodInfo[]>();

		static MethodInfo[] Methods(Type t, string name)
		{
			if (methods.TryGetValue((t, name), out var found)) return found;
			var list = new List<MethodInfo>();
			for (Type b = t; b != null && b != typeof(MonoBehaviour); b = b.BaseType)
				list.AddRange(b.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.Where(m => m.Name == name && m.GetParameters().Length <= 1));
			return methods[(t, name)] = list.ToArray();
		}

		/// <summary>Calls the script's method of that name, with the argument when it takes one.</summary>
		internal static void Call(Component c, string name, object arg = null)
		{
			MethodInfo m = Methods(c.GetType(), name).FirstOrDefault();
			if (m == null) return;
			// An exception in a script propagates out of the frame here, while Unity logs it and
			// carries on with the other scripts.
			try { m.Invoke(c, m.GetParameters().Length == 1 ? new[] { arg } : null); }
			catch (TargetInvocationException e) { ExceptionDispatchInfo.Capture(e.InnerException).Throw(); }
		}

		internal static void Send(GameObject g, string name, object arg, bool disabledToo)
		{
			foreach (Behaviour b in g.components.OfType<MonoBehaviour>().ToArray())
				if (!b.destroyed && (disabledToo || b.enabled)) Call(b, name, arg);
		}

		internal static void Wake(Component c)
		{
			if (!(c is Behaviour b) || b.destroyed || !b.go.live) return;
			if (!b.awoken) { b.awoken = true; Call(b, "Awake"); }
			if (b.enabled && !b.destroyed && b.go.live) Call(b, "OnEnable");
		}

		internal static void Activate(GameObject g)
		{
			if (!g.live) return;
			foreach (Component c in g.components.ToArray()) Wake(c);
			foreach (Transform t in g.transform.children.ToArray()) Activate(t.go);
		}

		internal static void Deactivate(GameObject g)
		{
			if (!g.activeSelf) return;
			foreach (Behaviour b in g.components.OfType<Behaviour>().ToArray())
				if (b.awoken && b.enabled) Call(b, "OnDisable");
			foreach (Transform t in g.transform.children.ToArray()) Deactivate(t.go);
		}

		static void Walk(GameObject g, List<Component> list)
		{
			if (!g.activeSelf || g.destroyed) return;
			list.AddRange(g.components);
			foreach (Transform t in g.transform.children) Walk(t.go, list);
		}
		internal static List<Component> LiveComponents()
		{
			var list = new List<Component>();
			foreach (GameObject r in roots.ToArray()) Walk(r, list);
			return list;
		}

		internal static void DestroyNow(Object o)
		{
			if (!o) return;
			if (o is GameObject g)
			{
				if (g.live) Deactivate(g);
				Kill(g);
				Transform p = g.transform.parent;
				if (p != null) p.children.Remove(g.transform); else roots.Remove(g);
			}
			else if (o is Component c)
			{
				if (c is Behaviour b && b.awoken && b.enabled && c.go.live) Call(b, "OnDisable");
				// OnDestroy runs here even for a script that never woke, while Unity calls it only
				// on objects that have been active.
				if (c is Behaviour) Call(c, "OnDestroy");
				c.destroyed = true;
				c.go.components.Remove(c);
			}
			else o.destroyed = true;
		}
		static void Kill(GameObject g)
		{
			foreach (Component c in g.components.ToArray())
			{
				if (c is Behaviour b && b.awoken) Call(b, "OnDestroy");
				c.destroyed = true;
			}
			g.destroyed = true;
			foreach (Transform t in g.transform.children.ToArray()) Kill(t.go);
		}

		/// <summary>One frame: Start for new scripts, Update, due Invokes, LateUpdate, then the Destroy queue.</summary>
		internal static void Frame(float dt)
		{
			Time.deltaTime = dt;
			Time.time += dt;
			foreach (Component c in LiveComponents())
				if (c is Behaviour b && b.enabled && !b.started && b.awoken && !b.destroyed && b.go.live) { b.started = true; Call(b, "Start"); }
			// No FixedUpdate is called in this loop, unlike Unity, which runs it at fixedDeltaTime
			// steps before Update.
			Run("Update");
			foreach (Pending p in invokes.Where(p => p.due <= Time.time + 1e-4f).OrderBy(p => p.due).ToList())
			{
				if (!invokes.Remove(p) || p.target.destroyed) continue;
				Call(p.target, p.method);
			}
			Run("LateUpdate");
			foreach (Object o in destroyQueue.ToArray()) DestroyNow(o);
			destroyQueue.Clear();
			Input.EndFrame();
		}
		static void Run(string name)
		{
			foreach (Component c in LiveComponents())
				if (c is Behaviour b && b.started && b.enabled && !b.destroyed && b.go.live) Call(b, name);
		}

		internal static Object Instantiate(Object original, Vector3? pos, Quaternion rot)
		{
			if (original is Component oc) return ((GameObject)Instantiate(oc.gameObject, pos, rot)).components[oc.go.components.IndexOf(oc)];
			GameObject src = (GameObject)original;
			var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			GameObject copy = CloneTree(src, map);
			foreach (var pair in map.ToArray())
				if (pair.Key is Component from && !(from is Transform)) CopyFields(from, (Component)pair.Value, map);
			copy.name = src.name + "(Clone)";
			if (pos.HasValue) { copy.transform.localPosition = pos.Value; copy.transform.localRotation = rot; }
			roots.Add(copy);
			Activate(copy);
			return copy;
		}
		static GameObject CloneTree(GameObject src, Dictionary<object, object> map)
		{
			var g = new GameObject(src.name, false) { layer = src.layer, tag = src.tag };
			if (!src.activeSelf) g.SetActive(false);
			map[src] = g;
			map[src.transform] = g.transform;
			g.transform.localPosition = src.transform.localPosition;
			g.transform.localRotation = src.transform.localRotation;
			g.transform.localScale = src.transform.localScale;
			foreach (Component c in src.components.Where(c => !(c is Transform)))
			{
				Component n = (Component)Activator.CreateInstance(c.GetType(), true);
				n.go = g;
				g.components.Add(n);
				map[c] = n;
			}
			foreach (Transform t in src.transform.children)
			{
				GameObject child = CloneTree(t.go, map);
				child.transform.parent = g.transform;
				child.transform.localPosition = t.localPosition;
				child.transform.localRotation = t.localRotation;
				child.transform.localScale = t.localScale;
			}
			return g;
		}
		// Engine components copy all their state; scripts copy what Unity serializes (public or [SerializeField]).
		static void CopyFields(Component from, Component to, Dictionary<object, object> map)
		{
			bool engine = from.GetType().Assembly == typeof(Object).Assembly;
			if (from is Behaviour fb) ((Behaviour)to).enabled = fb.enabled;
			for (Type t = from.GetType(); t != typeof(Component) && t != typeof(Behaviour) && t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (engine || f.IsPublic && !f.IsDefined(typeof(NonSerializedAttribute)) || f.IsDefined(typeof(SerializeField)))
						f.SetValue(to, Remap(f.GetValue(from), map));
		}
		static object Remap(object v, Dictionary<object, object> map)
		{
			if (v == null) return null;
			if (map.TryGetValue(v, out object m)) return m;
			if (v is Material mat) return new Material(mat);
			if (v is Array a)
			{
				Array n = (Array)a.Clone();
				for (int i = 0; i < n.Length; i++) n.SetValue(Remap(a.GetValue(i), map), i);
				return n;
			}
			// Only lists of Object types get a new list here, so any other list or plain class
			// instance is shared with the clone, while Unity gives the clone its own copy of each
			// serialized list and [Serializable] class.
			if (v is IList l && v.GetType().IsGenericType && typeof(Object).IsAssignableFrom(v.GetType().GetGenericArguments()[0]))
			{
				IList n = (IList)Activator.CreateInstance(v.GetType());
				foreach (object e in l) n.Add(Remap(e, map));
				return n;
			}
			return v;
		}

		internal static void Clear()
		{
			foreach (GameObject r in roots.ToArray()) Kill(r);
			roots.Clear();
			destroyQueue.Clear();
			invokes.Clear();
		}
	}
}
