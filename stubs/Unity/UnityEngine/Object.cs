// Stand-in for the Unity engine: objects, game objects, components, hierarchy and scripts.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		internal string n = "";
		internal bool dead;

		public string name
		{
			get { var c = this as Component; return (object)c != null && (object)c.go != null ? c.go.n : n; }
			set { var c = this as Component; if ((object)c != null && (object)c.go != null) c.go.n = value; else n = value; }
		}

		public static implicit operator bool(Object exists) { return (object)exists != null && !exists.dead; }
		public static bool operator ==(Object x, Object y)
		{
			if ((object)x == null) return !y;
			if ((object)y == null) return !x;
			return ReferenceEquals(x, y);
		}
		public static bool operator !=(Object x, Object y) { return !(x == y); }
		public override bool Equals(object o) { return (o == null || o is Object) && this == (Object)o; }
		public override int GetHashCode() { return base.GetHashCode(); }
		internal Object Dup() { return (Object)MemberwiseClone(); }

		public static void Destroy(Object obj) { StandIn.Kill(obj, 0); }
		public static void Destroy(Object obj, float t) { StandIn.Kill(obj, t); }
		public static void DestroyObject(Object obj) { StandIn.Kill(obj, 0); }
		public static void DestroyImmediate(Object obj) { StandIn.DestroyNow(obj); }
		public static Object Instantiate(Object original) { return StandIn.Clone(original); }
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			var o = StandIn.Clone(original);
			var g = o as GameObject ?? ((Component)o).go;
			g.transform.position = position;
			g.transform.rotation = rotation;
			return o;
		}
		public static void DontDestroyOnLoad(Object target)
		{
			var t = (target as GameObject ?? ((Component)target).go).transform;
			while ((object)t.p != null) t = t.p;
			t.go.ddol = true;
		}
		public static Object FindObjectOfType(Type type)
		{
			return StandIn.live.Where(g => g.activeInHierarchy).SelectMany(g => g.comps).FirstOrDefault(c => !c.dead && type.IsInstanceOfType(c));
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> comps = new List<Component>();
		internal readonly Transform tr = new Transform();
		internal bool self = true, asset, ddol, ph;

		public GameObject() : this("New Game Object") { }
		public GameObject(string name) : this(name, false) { }
		internal GameObject(string name, bool asset)
		{
			n = name;
			this.asset = asset;
			tr.go = this;
			comps.Add(tr);
			if (!asset) StandIn.live.Add(this);
		}

		public Transform transform { get { return tr; } }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return self; } }
		internal bool chain { get { return self && ((object)tr.p == null || tr.p.go.chain); } }
		internal bool activeInHierarchy { get { return !asset && !dead && chain; } }
		public string tag { get; set; } = "Untagged";
		public int layer { get; set; }
		public bool CompareTag(string tag) { return this.tag == tag; }

		public void SetActive(bool value)
		{
			if (self == value) return;
			bool was = activeInHierarchy;
			self = value;
			if (was != activeInHierarchy) StandIn.Activate(this, !was);
		}

		internal Component Get(Type t)
		{
			foreach (var c in comps) if (!c.dead && t.IsInstanceOfType(c)) return c;
			// On a placeholder object (ph), a concrete component that is missing is added on
			// demand instead of giving null as Unity does; Add with fill 0 also fills the new
			// component's serialized fields.
			return ph && !dead && typeof(Component).IsAssignableFrom(t) && !t.IsAbstract ? Add(t, 0) : null;
		}

		// fill: depth at which a stand-in-made component gets its null serialized fields filled; -1 = never
		internal Component Add(Type t, int fill)
		{
			foreach (RequireComponent r in t.GetCustomAttributes(typeof(RequireComponent), true))
				if (!r.t.IsAbstract && !comps.Any(c => !c.dead && r.t.IsInstanceOfType(c))) Add(r.t, fill);
			var m = (Component)Activator.CreateInstance(t, true);
			m.go = this;
			comps.Add(m);
			if (fill >= 0) StandIn.Fill(m, this, fill);
			var b = m as MonoBehaviour;
			if ((object)b != null && activeInHierarchy) StandIn.Wake(b);
			return m;
		}

		public T GetComponent<T>() { return (T)(object)Get(typeof(T)); }
		public T AddComponent<T>() where T : Component { return (T)Add(typeof(T), -1); }
		public Component AddComponent(Type componentType) { return Add(componentType, -1); }
		public T[] GetComponents<T>() { return comps.Where(c => !c.dead).OfType<T>().ToArray(); }
		public T GetComponentInChildren<T>()
		{
			var a = GetComponentsInChildren<T>();
			// When nothing is found at or below a placeholder, this falls back to GetComponent,
			// which creates the component on this object.
			return a.Length > 0 || !ph ? a.FirstOrDefault() : GetComponent<T>();
		}
		public T[] GetComponentsInChildren<T>(bool includeInactive = false)
		{
			var l = new List<T>();
			Collect(l, includeInactive);
			return l.ToArray();
		}
		void Collect<T>(List<T> l, bool all)
		{
			if (!all && !chain) return;
			l.AddRange(GetComponents<T>());
			foreach (var k in tr.kids) k.go.Collect(l, all);
		}

		public void SendMessage(string methodName) { SendMessage(methodName, null, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, object value) { SendMessage(methodName, value, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }
		public void SendMessage(string methodName, object value, SendMessageOptions options)
		{
			bool got = false;
			if (activeInHierarchy)
				foreach (var c in comps.ToArray())
				{
					var mi = c is MonoBehaviour && !c.dead ? StandIn.Method(c.GetType(), methodName, -1) : null;
					if (mi == null) continue;
					got = true;
					StandIn.Call(mi, c, mi.GetParameters().Length == 0 ? null : new[] { value });
				}
			if (!got && options == SendMessageOptions.RequireReceiver) Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}

		public static GameObject Find(string name)
		{
			var p = name.TrimStart('/').Split(new[] { '/' }, 2);
			if (p.Length == 1) return StandIn.live.FirstOrDefault(g => g.n == name && g.activeInHierarchy);
			foreach (var r in StandIn.live.Where(g => (object)g.tr.p == null && g.n == p[0]).ToArray())
			{
				var t = r.tr.Get(p[1], false);
				if ((object)t != null && t.go.activeInHierarchy) return t.go;
			}
			return null;
		}

		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public ParticleSystem particleSystem { get { return GetComponent<ParticleSystem>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
	}

	public class Component : Object
	{
		internal GameObject go;
		public GameObject gameObject { get { return go; } }
		public Transform transform { get { return go.tr; } }
		public T GetComponent<T>() { return go.GetComponent<T>(); }
		public T[] GetComponents<T>() { return go.GetComponents<T>(); }
		public T[] GetComponentsInChildren<T>(bool includeInactive = false) { return go.GetComponentsInChildren<T>(includeInactive); }
		public void SendMessage(string methodName) { go.SendMessage(methodName); }
		public void SendMessage(string methodName, SendMessageOptions options) { go.SendMessage(methodName, options); }
		public Renderer renderer { get { return go.renderer; } }
		public Camera camera { get { return go.camera; } }
		public Animation animation { get { return go.animation; } }
		public Collider collider { get { return GetComponent<Collider>(); } }
	}

	public class Transform : Component, IEnumerable
	{
		internal Transform p;
		internal readonly List<Transform> kids = new List<Transform>();
		internal Vector3 lp, ls = Vector3.one;
		internal Quaternion lr;

		public Vector3 localPosition { get { return lp; } set { lp = value; } }
		public Vector3 position
		{
			// Only the parent's world position is added, with none of the rotation or scale Unity
			// applies, so a child at local (1,0,0) under a parent at (5,0,0) is at (6,0,0)
			// whatever the parent's rotation or scale.
			get { return (object)p == null ? lp : p.position + lp; }
			set { lp = (object)p == null ? value : value - p.position; }
		}
		public Vector3 localScale { get { return ls; } set { ls = value; } }
		public Quaternion localRotation { get { return lr; } set { lr = value; } }
		/// <summary>
		/// Gives the same value as localRotation; parents' rotations are not combined as in Unity.
		/// </summary>
		public Quaternion rotation { get { return lr; } set { lr = value; } }
		public Vector3 localEulerAngles { get { return lr.eulerAngles; } set { lr.eulerAngles = value; } }
		public void Rotate(Vector3 eulerAngles) { localEulerAngles += eulerAngles; }
		/// <summary>
		/// relativeTo is ignored, and the angles are added to the local Euler angles component by
		/// component.
		/// </summary>
		public void Rotate(Vector3 eulerAngles, Space relativeTo) { Rotate(eulerAngles); }
		public int childCount { get { return kids.Count; } }
		public IEnumerator GetEnumerator() { return kids.ToArray().GetEnumerator(); }

		public Transform parent
		{
			get { return p; }
			set
			{
				if (ReferenceEquals(p, value)) return;
				var w = position;
				bool was = go.activeInHierarchy;
				Attach(value);
				position = w;
				if (was != go.activeInHierarchy) StandIn.Activate(go, !was);
			}
		}
		internal void Attach(Transform to)
		{
			if ((object)p != null) p.kids.Remove(this);
			p = to;
			if ((object)to != null) to.kids.Add(this);
		}

		/// <summary>
		/// On a placeholder, a path that does not exist is built as new placeholder children,
		/// instead of giving null as in Unity.
		/// </summary>
		public Transform Find(string name) { return Get(name, go.ph); }
		internal Transform Get(string path, bool make)
		{
			var t = this;
			foreach (var s in path.Split('/'))
			{
				var k = t.kids.FirstOrDefault(x => x.go.n == s);
				if ((object)k == null)
				{
					if (!make) return null;
					k = new GameObject(s, t.go.asset) { ph = true }.tr;
					k.Attach(t);
				}
				t = k;
			}
			return t;
		}
	}

	public class Behaviour : Component
	{
		internal bool en = true;
		public bool enabled
		{
			get { return en; }
			set
			{
				if (en == value) return;
				en = value;
				var m = this as MonoBehaviour;
				if ((object)m != null && m.awoken && go.activeInHierarchy) StandIn.Msg(m, value ? 4 : 5);
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;
		public Coroutine StartCoroutine(IEnumerator routine) { return StandIn.Start(this, routine); }
		public Coroutine StartCoroutine(string methodName) { return StartCoroutine((IEnumerator)StandIn.Call(StandIn.Method(GetType(), methodName, 0), this)); }
		public void Invoke(string methodName, float time) { StandIn.timers.Add(new StandIn.Timer { m = this, name = methodName, due = Time.t + time, rate = -1 }); }
		public void InvokeRepeating(string methodName, float time, float repeatRate) { StandIn.timers.Add(new StandIn.Timer { m = this, name = methodName, due = Time.t + time, rate = repeatRate }); }
		public void CancelInvoke() { StandIn.timers.RemoveAll(x => ReferenceEquals(x.m, this) && (x.off = true)); }
		public void CancelInvoke(string methodName) { StandIn.timers.RemoveAll(x => ReferenceEquals(x.m, this) && x.name == methodName && (x.off = true)); }
	}

	public class YieldInstruction { }

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour m;
		internal IEnumerator e;
		internal object w;
		internal int frame;
		internal double until;
		internal bool done;
		internal Coroutine waiter;
	}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float s;
		public WaitForSeconds(float seconds) { s = seconds; }
	}

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }
}
