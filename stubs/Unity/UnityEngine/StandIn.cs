// Stand-in for the Unity engine: the host API (player loop, scenes and prefabs from the manifest, resources).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;

namespace UnityEngine
{
	public static class StandIn
	{
		public static bool Log = true;
		public static bool QuitRequested;
		public static readonly List<Exception> Exceptions = new List<Exception>();

		static string res, prefs;
		public static string ResourcesPath
		{
			get { return res ?? (res = FindResources(Directory.GetCurrentDirectory()) ?? FindResources(Path.GetDirectoryName(typeof(StandIn).Assembly.Location)) ?? "Resources"); }
			set { res = value; scenes = null; cache.Clear(); }
		}
		static string FindResources(string d)
		{
			for (; d != null; d = Path.GetDirectoryName(d))
				if (File.Exists(Path.Combine(d, "Resources", "Manifest.txt"))) return Path.Combine(d, "Resources");
			return null;
		}
		public static string PlayerPrefsPath
		{
			get { return prefs ?? (prefs = Path.Combine(Path.GetTempPath(), "StandIn", "PlayerPrefs.txt")); }
			set { prefs = value; PlayerPrefs.Load(); }
		}
		public static IEnumerable<GameObject> Objects { get { return live.ToArray(); } }

		internal static readonly List<GameObject> live = new List<GameObject>();
		internal static readonly List<Timer> timers = new List<Timer>();
		static readonly List<Coroutine> routines = new List<Coroutine>();
		static readonly List<KeyValuePair<Object, double>> doomed = new List<KeyValuePair<Object, double>>();
		static readonly List<KeyValuePair<string, AsyncOperation>> levels = new List<KeyValuePair<string, AsyncOperation>>();
		static bool inFrame;
		static int frame;
		const double Eps = 1e-4;

		internal sealed class Timer
		{
			public MonoBehaviour m;
			public string name;
			public double due;
			public float rate;
			public bool off;
		}

		public static void Frame(float dt = 1 / 30f)
		{
			inFrame = true;
			frame++;
			Time.dt = dt * Time.timeScale;
			Time.t += Time.dt;
			Time.u += dt;
			foreach (var m in Scripts())
				if (!m.started && Alive(m))
				{
					m.started = true;
					var r = Msg(m, 1) as IEnumerator;
					if (r != null) Start(m, r);
				}
			Each(2);
			foreach (var c in routines.ToArray()) if (!c.done && Ready(c)) Step(c);
			foreach (var x in timers.ToArray())
			{
				if (x.off || Time.t + Eps < x.due) continue;
				if (x.rate < 0) timers.Remove(x); else x.due += x.rate;
				var mi = Method(x.m.GetType(), x.name, 0);
				if (mi == null) Debug.LogError("Trying to Invoke method: " + x.m.GetType().Name + "." + x.name + " couldn't be called.");
				else Call(mi, x.m);
			}
			Each(3);
			// OnGUI runs once per frame, after LateUpdate, whereas Unity calls it once for each
			// GUI event, often several times a frame.
			Each(7);
			var now = doomed.Where(d => d.Value <= Time.t + Eps).ToList();
			doomed.RemoveAll(now.Contains);
			foreach (var d in now) DestroyNow(d.Key);
			var lv = levels.ToList();
			levels.Clear();
			foreach (var l in lv) Build(l.Key, l.Value);
			inFrame = false;
		}

		public static void Run(float seconds, float dt = 1 / 30f)
		{
			for (int i = (int)Math.Ceiling(seconds / dt - Eps); i > 0; i--) Frame(dt);
		}

		public static void Reset()
		{
			foreach (var g in live.Where(g => (object)g.tr.p == null).ToArray()) Bury(g);
			live.Clear(); timers.Clear(); routines.Clear(); doomed.Clear(); levels.Clear(); cache.Clear(); Exceptions.Clear(); nulls.Clear();
			scenes = null;
			frame = 0;
			Time.t = Time.u = Time.dt = 0;
			Time.timeScale = 1;
			Time.clock = System.Diagnostics.Stopwatch.StartNew();
			Application.level = "";
			QuitRequested = false;
		}

		// ---- scripts: lifecycle messages, calls, coroutines ----
		static readonly string[] names = { "Awake", "Start", "Update", "LateUpdate", "OnEnable", "OnDisable", "OnDestroy", "OnGUI" };
		static readonly Dictionary<Type, MethodInfo[]> life = new Dictionary<Type, MethodInfo[]>();
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

		// n: parameter count wanted, -1 for none or one
		internal static MethodInfo Method(Type t, string name, int n)
		{
			MethodInfo mi;
			var key = t.AssemblyQualifiedName + "|" + name + "|" + n;
			if (methods.TryGetValue(key, out mi)) return mi;
			for (var x = t; x != null && mi == null; x = x.BaseType)
				mi = x.GetMethods(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
					.FirstOrDefault(m => m.Name == name && (n < 0 ? m.GetParameters().Length <= 1 : m.GetParameters().Length == n));
			return methods[key] = mi;
		}

		internal static object Msg(MonoBehaviour m, int k)
		{
			MethodInfo[] a;
			var t = m.GetType();
			if (!life.TryGetValue(t, out a)) life[t] = a = names.Select(s => Method(t, s, 0)).ToArray();
			return a[k] == null ? null : Call(a[k], m);
		}

		internal static object Call(MethodInfo mi, object target, object[] args = null)
		{
			try { return mi.Invoke(target, args); }
			catch (Exception x) { Fail(x is TargetInvocationException ? x.InnerException : x); return null; }
		}
		static void Fail(Exception x)
		{
			Exceptions.Add(x);
			Debug.LogError(x);
		}

		static List<MonoBehaviour> Scripts()
		{
			return live.ToArray().Where(g => g.activeInHierarchy).SelectMany(g => g.comps).OfType<MonoBehaviour>().Where(m => !m.dead).ToList();
		}
		static bool Alive(MonoBehaviour m) { return !m.dead && m.awoken && m.en && m.go.activeInHierarchy; }
		static void Each(int k) { foreach (var m in Scripts()) if (m.started && Alive(m)) Msg(m, k); }

		internal static void Wake(MonoBehaviour m)
		{
			if (!m.awoken) { m.awoken = true; Msg(m, 0); }
			if (m.en && !m.dead && m.go.activeInHierarchy) Msg(m, 4);
		}

		// g's activeInHierarchy changed to on: wake or disable its scripts and those below it
		internal static void Activate(GameObject g, bool on)
		{
			foreach (var m in g.comps.OfType<MonoBehaviour>().ToArray())
			{
				if (m.dead || on != g.activeInHierarchy) continue;
				if (on) Wake(m);
				else
				{
					if (m.awoken && m.en) Msg(m, 5);
					Stop(m);
				}
			}
			foreach (var k in g.tr.kids.ToArray()) if (k.go.self) Activate(k.go, on);
		}

		internal static Coroutine Start(MonoBehaviour m, IEnumerator e)
		{
			if (!m.go.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the game object '" + m.name + "' is inactive!");
				return null;
			}
			var c = new Coroutine { m = m, e = e };
			routines.Add(c);
			Step(c);
			return c;
		}

		static void Step(Coroutine c)
		{
			try
			{
				if (!c.e.MoveNext()) { End(c); return; }
			}
			catch (Exception x) { Fail(x); End(c); return; }
			var y = c.w = c.e.Current;
			c.frame = frame;
			var s = y as WaitForSeconds;
			if (s != null) c.until = Time.t + s.s;
			var ie = y as IEnumerator;
			if (ie != null) y = c.w = Start(c.m, ie);
			var ch = y as Coroutine;
			if (ch != null && !ch.done) ch.waiter = c;
		}

		static void End(Coroutine c)
		{
			c.done = true;
			routines.Remove(c);
			if (c.waiter != null && !c.waiter.done) Step(c.waiter);
		}

		static bool Ready(Coroutine c)
		{
			if (c.frame >= frame) return false;
			if (c.w is WaitForSeconds) return Time.t + Eps >= c.until;
			if (c.w is Coroutine) return ((Coroutine)c.w).done;
			if (c.w is WWW) return ((WWW)c.w).isDone;
			if (c.w is AsyncOperation) return ((AsyncOperation)c.w).isDone;
			return true;
		}

		static void Stop(MonoBehaviour m)
		{
			foreach (var c in routines.Where(c => ReferenceEquals(c.m, m)).ToArray()) { c.done = true; routines.Remove(c); }
		}

		// ---- destroying ----
		internal static void Kill(Object o, float t)
		{
			if (o) doomed.Add(new KeyValuePair<Object, double>(o, Time.t + t));
		}

		internal static void DestroyNow(Object o)
		{
			if (!o) return;
			var g = o as GameObject;
			var c = o as Component;
			// A Transform matches neither branch below, so destroying one does nothing here and
			// logs none of the errors Unity logs for it; a non-component object is only marked
			// dead.
			if ((object)g != null)
			{
				Bury(g);
				g.tr.Attach(null);
			}
			else if ((object)c != null && !(c is Transform))
			{
				Drop(c);
				c.go.comps.Remove(c);
			}
			else if ((object)c == null) o.dead = true;
		}

		static void Bury(GameObject g)
		{
			foreach (var k in g.tr.kids.ToArray()) Bury(k.go);
			foreach (var c in g.comps.ToArray()) Drop(c);
			g.dead = true;
			live.Remove(g);
		}

		static void Drop(Component c)
		{
			var m = c as MonoBehaviour;
			if ((object)m != null)
			{
				if (m.awoken && m.en && m.go.activeInHierarchy) Msg(m, 5);
				if (m.awoken) Msg(m, 6);
				Stop(m);
				timers.RemoveAll(x => ReferenceEquals(x.m, m) && (x.off = true));
			}
			c.dead = true;
		}

		// ---- cloning (Instantiate) ----
		internal static Object Clone(Object o)
		{
			var src = o as GameObject ?? (o as Component)?.go;
			if ((object)src == null)
			{
				var a = o.Dup();
				a.n = o.n + "(Clone)";
				return a;
			}
			var map = new Dictionary<object, object>();
			var g = Copy(src, map);
			foreach (var kv in map)
			{
				var s = kv.Key as Behaviour;
				if ((object)s != null) ((Behaviour)kv.Value).en = s.en;
				if (kv.Key is Component && !(kv.Key is Transform))
					foreach (var f in Serialized(kv.Key.GetType())) f.SetValue(kv.Value, Remap(f.GetValue(kv.Key), map));
			}
			g.n = src.n + "(Clone)";
			Live(g);
			return (Object)map[o];
		}

		static GameObject Copy(GameObject s, Dictionary<object, object> map)
		{
			var g = new GameObject(s.n, true) { self = s.self, ph = s.ph, tag = s.tag, layer = s.layer };
			map[s] = g;
			map[s.tr] = g.tr;
			g.tr.lp = s.tr.lp; g.tr.ls = s.tr.ls; g.tr.lr = s.tr.lr;
			foreach (var c in s.comps.Where(c => !c.dead && !(c is Transform)))
			{
				var d = (Component)Activator.CreateInstance(c.GetType(), true);
				d.go = g;
				g.comps.Add(d);
				map[c] = d;
			}
			foreach (var k in s.tr.kids) Copy(k.go, map).tr.Attach(g.tr);
			return g;
		}

		// Unity's copy of serialized data: references into the copied hierarchy go to the copies,
		// arrays, lists and serializable class instances are copied
		static object Remap(object v, Dictionary<object, object> map, int depth = 0)
		{
			object r;
			if (v == null || v is string || v.GetType().IsValueType) return v;
			if (v is Object) return map.TryGetValue(v, out r) ? r : v;
			var a = v as Array;
			if (a != null)
			{
				a = (Array)a.Clone();
				for (int i = 0; i < a.Length; i++) a.SetValue(Remap(a.GetValue(i), map, depth), i);
				return a;
			}
			var l = v as IList;
			if (l != null)
			{
				var n = (IList)Activator.CreateInstance(v.GetType());
				foreach (var x in l) n.Add(Remap(x, map, depth));
				return n;
			}
			if (depth > 5 || v.GetType().GetConstructor(Type.EmptyTypes) == null) return v;
			r = Activator.CreateInstance(v.GetType());
			foreach (var f in Serialized(v.GetType())) f.SetValue(r, Remap(f.GetValue(v), map, depth + 1));
			return r;
		}

		// makes an object built as an asset (and all below it) part of the running scene
		static void Live(GameObject g)
		{
			Action<GameObject> on = null;
			on = x => { x.asset = false; live.Add(x); foreach (var k in x.tr.kids) on(k.go); };
			on(g);
			if (g.activeInHierarchy) Activate(g, true);
		}

		// ---- serialized fields (Unity's rules) ----
		static readonly Dictionary<Type, FieldInfo[]> ser = new Dictionary<Type, FieldInfo[]>();

		static FieldInfo[] Serialized(Type t)
		{
			FieldInfo[] a;
			if (ser.TryGetValue(t, out a)) return a;
			var l = new List<FieldInfo>();
			for (var x = t; x != null && x != typeof(MonoBehaviour) && x != typeof(Component); x = x.BaseType)
				l.AddRange(x.GetFields(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
					.Where(f => !f.IsInitOnly && !f.IsNotSerialized && (f.IsPublic || f.IsDefined(typeof(SerializeField), false)) && Storable(f.FieldType)));
			return ser[t] = l.ToArray();
		}

		static bool Storable(Type t)
		{
			// Nested containers such as int[][] or List<int[]> pass these tests, though Unity does
			// not serialize them.
			if (t.IsArray) return t.GetArrayRank() == 1 && Storable(t.GetElementType());
			if (t.IsGenericType) return t.GetGenericTypeDefinition() == typeof(List<>) && Storable(t.GetGenericArguments()[0]);
			return t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t) || t.IsValueType && t.Namespace == "UnityEngine"
				|| t.IsSerializable && !typeof(Delegate).IsAssignableFrom(t) && !typeof(IEnumerable).IsAssignableFrom(t);
		}

		// like Unity's deserialiser for a placeholder: null serialized fields get blank objects (children of at),
		// new instances of serializable classes, empty collections, ""
		// manifest fields given as null stay null
		static readonly HashSet<(object, FieldInfo)> nulls = new HashSet<(object, FieldInfo)>();

		internal static void Fill(object o, GameObject at, int depth)
		{
			foreach (var f in Serialized(o.GetType()))
			{
				if (f.GetValue(o) != null || f.IsDefined(typeof(HideInInspector), false) || nulls.Contains((o, f))) continue;
				var t = f.FieldType;
				object v;
				if (t == typeof(string)) v = "";
				else if (t.IsArray) v = Array.CreateInstance(t.GetElementType(), 0);
				else if (t.IsGenericType) v = Activator.CreateInstance(t);
				else if (t.IsAbstract) continue;
				else if (!typeof(Object).IsAssignableFrom(t))
				{
					if (t == typeof(object) || depth > 5 || t.GetConstructor(Type.EmptyTypes) == null) continue;
					Fill(v = Activator.CreateInstance(t), at, depth + 1);
				}
				else if (t == typeof(Object) || t == typeof(GameObject) || typeof(Component).IsAssignableFrom(t))
				{
					// Unity leaves an unassigned object reference null, while here it gets a new
					// child named after the field. That child carries the component when the
					// field's type is a component, and the component's own fields are filled only
					// while depth is under 3.
					var g = new GameObject(f.Name, at.asset) { ph = true };
					g.tr.Attach(at.tr);
					v = t == typeof(Object) || t == typeof(GameObject) ? g : t == typeof(Transform) ? g.tr : (object)g.Add(t, depth < 3 ? depth + 1 : -1);
				}
				else v = Blank(t, f.Name);
				f.SetValue(o, v);
			}
		}

		static Object Blank(Type t, string name)
		{
			var o = (Object)Activator.CreateInstance(t, true);
			o.n = name;
			return o;
		}

		// ---- manifest: scenes and prefabs ----
		static Dictionary<string, string[]> scenes, prefabs;
		static readonly Dictionary<string, Object> cache = new Dictionary<string, Object>();

		static void ReadManifest()
		{
			scenes = new Dictionary<string, string[]>();
			prefabs = new Dictionary<string, string[]>();
			var f = Path.Combine(ResourcesPath, "Manifest.txt");
			if (!File.Exists(f)) return;
			foreach (var l in File.ReadAllLines(f).Select(x => x.Trim()).Where(x => x.Length > 0 && x[0] != '#'))
			{
				var p = l.Split('|').Select(x => x.Trim()).ToArray();
				var h = p[0].Split(new[] { ' ', '\t' }, 2, StringSplitOptions.RemoveEmptyEntries);
				var d = h[0] == "scene" ? scenes : prefabs;
				string[] before;
				d[h[1].Trim()] = (d.TryGetValue(h[1].Trim(), out before) ? before : new string[0]).Concat(p.Skip(1)).ToArray();
			}
		}
		static Dictionary<string, string[]> Scenes { get { if (scenes == null) ReadManifest(); return scenes; } }
		static Dictionary<string, string[]> Prefabs { get { if (scenes == null) ReadManifest(); return prefabs; } }

		internal static void LoadLevel(string name, bool additive, AsyncOperation op)
		{
			if (inFrame || op != null) levels.Add(new KeyValuePair<string, AsyncOperation>((additive ? "+" : "") + name, op));
			else
			{
				inFrame = true;
				try { Build(name, null); } finally { inFrame = false; }
			}
		}

		static void Build(string level, AsyncOperation op)
		{
			if (op != null) op.done = true;
			bool add = level.StartsWith("+");
			var name = add ? level.Substring(1) : level;
			string[] parts;
			if (!Scenes.TryGetValue(name, out parts)) { Debug.LogError("Level '" + name + "' couldn't be loaded because it is not in the manifest"); return; }
			if (!add) foreach (var g in live.Where(g => (object)g.tr.p == null && !g.ddol).ToArray()) Bury(g);
			Application.level = name;
			var roots = new List<GameObject>();
			Make(parts, null, roots);
			foreach (var r in roots) Live(r);
		}

		// builds the objects of scene or prefab lines as assets; root null: each part names its own root
		static void Make(string[] parts, GameObject root, List<GameObject> roots)
		{
			var made = new List<Component>();
			var refs = new List<Action>();
			Func<string, GameObject> find = path =>
			{
				if (root != null) return path == null ? root : root.tr.Get(path, true).go;
				var seg = path.Split(new[] { '/' }, 2);
				var r = roots.FirstOrDefault(x => x.n == seg[0]);
				if (r == null) roots.Add(r = new GameObject(seg[0], true) { ph = true });
				return seg.Length > 1 ? r.tr.Get(seg[1], true).go : r;
			};
			foreach (var part in parts)
			{
				int i = part.IndexOf(':'), b = part.IndexOf('{');
				var path = i >= 0 && (b < 0 || i < b) ? part.Substring(0, i).Trim() : null;
				bool off = path != null && path.StartsWith("!");
				var g = find(off ? path.Substring(1) : path);
				if (off) refs.Add(() => g.SetActive(false));
				foreach (Match m in Regex.Matches(path == null ? part : part.Substring(i + 1), @"([\w.]+)\s*(?:\{([^}]*)\})?"))
				{
					// a script named again for an object (on a later line) is the same one: the line sets more of its fields
					var t = Script(m.Groups[1].Value);
					var c = made.FirstOrDefault(x => x.go == g && x.GetType() == t);
					if (c == null) made.Add(c = g.Add(t, -1));
					foreach (var kv in m.Groups[2].Value.Split(';').Select(x => x.Split(new[] { '=' }, 2)).Where(x => x.Length == 2))
						Set(c, kv[0].Trim(), kv[1].Trim().Trim('"'), refs, find);
				}
			}
			foreach (var r in refs) r();
			foreach (var c in made) Fill(c, c.go, 0);
		}

		static readonly Dictionary<string, Type> scripts = new Dictionary<string, Type>();
		static Type Script(string name)
		{
			Type t;
			if (scripts.Count == 0)
				foreach (var x in typeof(StandIn).Assembly.GetTypes().Where(x => typeof(Component).IsAssignableFrom(x)))
					scripts[x.Name] = scripts[x.FullName] = x;
			if (!scripts.TryGetValue(name, out t))
				t = AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(name)).FirstOrDefault(x => x != null);
			if (t == null) throw new ArgumentException("Manifest: no script named " + name);
			return t;
		}

		// a reference field (or array/list of them) takes paths of objects of the same line, or paths of prefabs, separated by commas;
		// a list of serializable class instances takes their number, each filled below its own child (field name and 1, 2, ...);
		// List.N.Field sets a field of the Nth element (made as needed) of a list of serializable objects, Field.Sub a field of the
		// serializable object in a field (its lists' elements below the object's child of the field's name); tag sets the object's tag
		static void Set(Component c, string field, string value, List<Action> refs, Func<string, GameObject> find)
		{
			if (field == "tag") c.go.tag = value;
			else Set(new object[] { c }.Concat(c.go.comps), field, value, refs, find, c.GetType().Name, c.go);
		}

		static void Set(IEnumerable<object> owners, string field, string value, List<Action> refs, Func<string, GameObject> find, string what, GameObject go)
		{
			var p = field.Split(new[] { '.' }, 3);
			foreach (var o in owners)
				for (var t = o.GetType(); t != null; t = t.BaseType)
				{
					var f = t.GetField(p[0], BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
					if (f == null) continue;
					var ft = f.FieldType;
					var e = ft.IsArray ? ft.GetElementType() : ft.IsGenericType ? ft.GetGenericArguments()[0] : ft;
					if (p.Length > 1 && !typeof(IList).IsAssignableFrom(ft) && !typeof(Object).IsAssignableFrom(ft))
					{
						var x = f.GetValue(o) ?? Activator.CreateInstance(ft);
						f.SetValue(o, x);
						Set(new[] { x }, field.Substring(p[0].Length + 1), value, refs, find, ft.Name, go.tr.Get(p[0], true).go);
					}
					else if (p.Length == 3)
					{
						var l = (IList)f.GetValue(o) ?? (IList)Activator.CreateInstance(ft);
						f.SetValue(o, l);
						while (l.Count <= int.Parse(p[1])) l.Add(Activator.CreateInstance(e));
						Set(new[] { l[int.Parse(p[1])] }, p[2], value, refs, find, e.Name, go);
					}
					else if (value == "null") nulls.Add((o, f));
					else if (typeof(Object).IsAssignableFrom(e))
						refs.Add(() =>
						{
							var a = value.Split(',').Select(x => Prefabs.ContainsKey(x.Trim()) ? (GameObject)Load(x.Trim(), null) : find(x.Trim())).Select(g => e == typeof(GameObject) || e == typeof(Object) ? g : (Object)g.Get(e)).ToArray();
							if (ft == e) { f.SetValue(o, a[0]); return; }
							var l = ft.IsArray ? Array.CreateInstance(e, a.Length) : (IList)Activator.CreateInstance(ft);
							for (int i = 0; i < a.Length; i++) if (ft.IsArray) l[i] = a[i]; else l.Add(a[i]);
							f.SetValue(o, l);
						});
					else if (ft.IsGenericType && e.IsClass && e != typeof(string))
					{
						var l = (IList)Activator.CreateInstance(ft);
						for (int i = 1; i <= int.Parse(value); i++)
						{
							var x = Activator.CreateInstance(e);
							Fill(x, go.tr.Get(field + i, true).go, 1);
							l.Add(x);
						}
						f.SetValue(o, l);
					}
					else f.SetValue(o, ft.IsEnum ? Enum.Parse(ft, value) : Convert.ChangeType(value, ft, CultureInfo.InvariantCulture));
					return;
				}
			throw new ArgumentException("Manifest: no field " + field + " on " + what);
		}

		// ---- resources ----
		internal static Object Load(string path, Type type)
		{
			Object o;
			var key = path + "|" + type;
			if (cache.TryGetValue(key, out o) && o) return o;
			var name = path.Substring(path.LastIndexOf('/') + 1);
			var file = Path.Combine(ResourcesPath, path + ".txt");
			string[] parts;
			bool prefab = Prefabs.TryGetValue(path, out parts);
			// Text assets come only from files ending in .txt, while Unity also reads other text
			// extensions such as .json and .bytes. Any other non-component type, such as Texture2D
			// or AudioClip, falls to the last branch and gets a blank object named after the last
			// path segment, with no file needed.
			if (!prefab && (type == null || type.IsAssignableFrom(typeof(TextAsset))) && File.Exists(file))
				o = new TextAsset { n = name, t = File.ReadAllText(file) };
			else if (prefab || type == null || type == typeof(Object) || type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type))
			{
				if (!cache.TryGetValue(path, out o) || !o)
				{
					// A path that is not in the manifest still yields an empty placeholder object,
					// where Unity's Resources.Load returns null for an asset that is not there.
					var g = new GameObject(name, true) { ph = true };
					if (prefab) Make(parts, g, null);
					cache[path] = o = g;
				}
				if (type != null && typeof(Component).IsAssignableFrom(type)) o = ((GameObject)o).Get(type);
			}
			else o = Blank(type, name);
			return cache[key] = o;
		}

		internal static Object[] LoadAll(string path)
		{
			var d = Path.Combine(ResourcesPath, path);
			if (!Directory.Exists(d)) return new Object[0];
			// Only the .txt files directly in the folder are loaded, as text assets in ordinal
			// name order, while Unity loads assets of every type there.
			return Directory.GetFiles(d, "*.txt").OrderBy(f => f, StringComparer.Ordinal)
				.Select(f => (Object)new TextAsset { n = Path.GetFileNameWithoutExtension(f), t = File.ReadAllText(f) }).ToArray();
		}
	}
}
