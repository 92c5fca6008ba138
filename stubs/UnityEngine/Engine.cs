// Stand-in for Unity 4's player loop and UnityEngine's Time, Input, Application, Screen, Resources, PlayerPrefs, Debug: the Engine host API and the frame loop.
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>The host side of the engine: what Unity's player does. Game scripts never call it.</summary>
	public static class Engine
	{
		internal class Ctx { public bool asset; public List<Component> comps = new List<Component>(); }
		class Routine { public MonoBehaviour owner; public Stack<IEnumerator> stack = new Stack<IEnumerator>(); public Coroutine handle = new Coroutine(), wait; }
		class Timer { public MonoBehaviour owner; public string method; public double due; }

		internal const float FixedStep = 0.02f;
		internal static Ctx ctx;
		internal static GameObject nextOwner;
		internal static readonly List<GameObject> gameObjects = new List<GameObject>();
		internal static readonly List<Component> all = new List<Component>();
		static int order;
		static readonly List<Routine> routines = new List<Routine>();
		static readonly List<Timer> timers = new List<Timer>();
		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static readonly Dictionary<string, Func<Object>> builders = new Dictionary<string, Func<Object>>();
		static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();
		internal static readonly Dictionary<string, object> javaClasses = new Dictionary<string, object>();
		static readonly ConcurrentQueue<string[]> androidMessages = new ConcurrentQueue<string[]>();
		static HashSet<long> overlapping = new HashSet<long>();
		static readonly Dictionary<(Type, string), MethodInfo[]> methods = new Dictionary<(Type, string), MethodInfo[]>();
		static readonly Dictionary<string, Type> typesByName = new Dictionary<string, Type>();
		internal static string pendingLevel;
		static bool quitSent;

		// time
		internal static double time, fixedTime;
		internal static float frameDelta = 1f / 60f, timeScale = 1f;
		internal static int frame;
		internal static bool inFixed;
		internal static readonly Stopwatch clock = Stopwatch.StartNew();

		// input
		internal static bool mouseHeld, mouseDown, mouseUp;
		static bool mouseDownPending, mouseUpPending;
		internal static Vector3 mousePosition, acceleration;
		static readonly HashSet<KeyCode> keysPending = new HashSet<KeyCode>();
		internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();

		// ---------- scenes and assets ----------

		public static void RegisterScene(string name, Action build) { scenes[name] = build; }
		public static void RegisterAsset(string path, Func<Object> build) { builders[path] = build; }
		public static string SceneName { get; private set; }
		internal static bool SceneRegistered(string name) { return scenes.ContainsKey(name); }

		/// <summary>Destroys every root not kept by DontDestroyOnLoad, builds the scene, fills inspector fields, then Awake/OnEnable.</summary>
		public static void LoadScene(string name)
		{
			Action build;
			if (!scenes.TryGetValue(name, out build)) throw new ArgumentException("Scene '" + name + "' is not registered.");
			foreach (GameObject root in Roots().ToArray())
				if (!root.keep) Kill(root, true);
			SceneName = name;
			List<Component> created = Hold(() =>
			{
				build();
				foreach (Component c in ctx.comps.ToArray()) FillComponent(c, 0);
			}, false);
			Release(created);
		}

		public static IList<GameObject> Roots()
		{
			return gameObjects.Where(g => !g.destroyed && !g.asset && g.transform.parentTransform == null).ToList();
		}

		internal static Object LoadAsset(string path)
		{
			Object found;
			if (assets.TryGetValue(path, out found)) return found;
			Func<Object> build;
			builders.TryGetValue(path, out build);
			Hold(() =>
			{
				// A path the host never registered yields an empty GameObject named after the text
				// after the last slash ("UI/Panel" gives "Panel"), and it is cached like any other
				// asset; Unity's Resources.Load returns null when nothing exists at the path.
				found = build != null ? build() : new GameObject(path.Substring(path.LastIndexOf('/') + 1));
				if (found is GameObject g) FillFields(g);
			}, true);
			assets[path] = found;
			return found;
		}

		// ---------- frames ----------

		/// <summary>One frame of 1/60 s (times Time.timeScale).</summary>
		public static void Step()
		{
			gameObjects.RemoveAll(g => g.destroyed);
			all.RemoveAll(c => c.destroyed);
			mouseDown = mouseDownPending; mouseUp = mouseUpPending;
			mouseDownPending = mouseUpPending = false;
			keysDown.Clear(); keysDown.UnionWith(keysPending); keysPending.Clear();

			frame++;
			// Each frame advances a fixed 1/60 s scaled by timeScale, whatever real time has
			// passed, while Unity's deltaTime is the measured length of the previous frame; so
			// Run(1) with timeScale 0.5 gives 60 frames of 1/120 s each, and Time.time ends at
			// 0.5.
			frameDelta = 1f / 60f * timeScale;
			time += frameDelta;
			while (fixedTime + FixedStep <= time + 1e-7)
			{
				fixedTime += FixedStep;
				inFixed = true;
				try { CallRunning("FixedUpdate"); }
				finally { inFixed = false; }
				Triggers();
			}
			for (int i = 0; i < all.Count; i++)
			{
				Component c = all[i];
				if (c is MonoBehaviour mb && !c.started && c.awoken && Live(c) && mb.enabled && c.owner.activeInHierarchy)
				{
					c.started = true;
					Call(c, "Start", null);
				}
			}
			CallRunning("Update");
			RunCoroutines();
			RunTimers();
			foreach (Component c in all.ToArray())
				if (c is Animation a && Live(c) && a.enabled && c.owner.activeInHierarchy) a.Advance(Time.deltaTime);
			CallRunning("LateUpdate");
			GuiTexts.Clear();
			CallRunning("OnGUI");
			string[] m;
			while (androidMessages.TryDequeue(out m))
			{
				GameObject target = Find(m[0]);
				if (target == null) Write("SendMessage: object " + m[0] + " not found!", true);
				else target.SendMessage(m[1], m[2]);
			}
			if (QuitRequested && !quitSent)
			{
				quitSent = true;
				CallRunning("OnApplicationQuit");
			}
			if (pendingLevel != null)
			{
				string level = pendingLevel;
				pendingLevel = null;
				LoadScene(level);
			}
			mouseDown = mouseUp = false;
			keysDown.Clear();
		}

		public static void Run(float seconds)
		{
			int frames = (int)Math.Round(seconds * 60f);
			for (int i = 0; i < frames; i++) Step();
		}

		public static bool QuitRequested { get; internal set; }

		/// <summary>The texts GUI.Label and GUI.Box drew in the last frame's OnGUI calls.</summary>
		public static readonly List<string> GuiTexts = new List<string>();

		/// <summary>For tests: destroys everything without messages and clears caches, scenes, java classes, time, input and queues.</summary>
		public static void Reset()
		{
			foreach (GameObject g in gameObjects) g.destroyed = true;
			foreach (Component c in all) c.destroyed = true;
			gameObjects.Clear(); all.Clear(); routines.Clear(); timers.Clear();
			assets.Clear(); scenes.Clear(); javaClasses.Clear(); overlapping.Clear();
			string[] ignored;
			while (androidMessages.TryDequeue(out ignored)) { }
			ctx = null; nextOwner = null; pendingLevel = null; SceneName = null;
			QuitRequested = quitSent = false;
			time = fixedTime = 0; frame = 0; frameDelta = 1f / 60f; timeScale = 1f; inFixed = false;
			clock.Restart();
			mouseHeld = mouseDown = mouseUp = mouseDownPending = mouseUpPending = false;
			mousePosition = acceleration = Vector3.zero;
			keysPending.Clear(); keysDown.Clear(); GuiTexts.Clear();
			PlayerPrefs.Unload();
		}

		// ---------- inspector ----------

		/// <summary>Unity-serializer style defaults for null public fields of every component in root's hierarchy.</summary>
		public static void FillFields(GameObject root)
		{
			List<Component> comps = new List<Component>();
			CollectAll(root, comps);
			foreach (Component c in comps) FillComponent(c, 0);
		}

		static void CollectAll(GameObject g, List<Component> comps)
		{
			comps.AddRange(g.components);
			foreach (Transform child in g.transform.children.ToArray()) CollectAll(child.gameObject, comps);
		}

		static void FillComponent(Component c, int depth)
		{
			foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
			{
				if (!Cloner.Serialized(f) || f.DeclaringType.Assembly == typeof(Engine).Assembly) continue;
				if (!ReferenceEquals(f.GetValue(c), null)) continue;
				Type t = f.FieldType;
				if (t == typeof(string)) f.SetValue(c, "");
				else if (t.IsArray) f.SetValue(c, Array.CreateInstance(t.GetElementType(), 0));
				else if (Cloner.IsList(t)) f.SetValue(c, Activator.CreateInstance(t));
				else if (t == typeof(GameObject) || typeof(Component).IsAssignableFrom(t))
				{
					Type add = t == typeof(Collider) ? typeof(BoxCollider) : t == typeof(Renderer) ? typeof(MeshRenderer) : t;
					if (depth >= 3 || add.IsAbstract || add == typeof(Component) || add == typeof(Behaviour) || add == typeof(MonoBehaviour)) continue;
					GameObject child = new GameObject(f.Name);
					child.transform.parentTransform = c.transform;
					c.transform.children.Add(child.transform);
					Component value = add == typeof(GameObject) ? null : add == typeof(Transform) ? child.transform : child.AddComponent(add);
					f.SetValue(c, value == null ? (object)child : value);
					foreach (Component cc in child.components.ToArray()) FillComponent(cc, depth + 1);
				}
				else if (Cloner.IsPlainSerializable(t)) f.SetValue(c, Activator.CreateInstance(t, true));
			}
		}

		// ---------- input ----------

		public static void SetMouse(bool down, Vector3 position)
		{
			mousePosition = position;
			if (down == mouseHeld) return;
			mouseHeld = down;
			if (down) mouseDownPending = true; else mouseUpPending = true;
		}
		public static void PressKey(KeyCode key) { keysPending.Add(key); }
		public static void SetAcceleration(Vector3 value) { acceleration = value; }
		public static int ScreenWidth = 720, ScreenHeight = 1280;

		// ---------- PlayerPrefs ----------

		static string prefsPath;
		public static string PrefsPath
		{
			get { return prefsPath ?? Environment.GetEnvironmentVariable("UNITY_PREFS_FILE") ?? Path.Combine(Directory.GetCurrentDirectory(), "PlayerPrefs.txt"); }
			set { prefsPath = value; PlayerPrefs.Unload(); }
		}

		// ---------- Android bridge ----------

		public static void RegisterJavaClass(string className, object standIn) { javaClasses[className] = standIn; }

		/// <summary>Thread-safe; delivered in Step as GameObject.Find(objectName).SendMessage(method, message).</summary>
		public static void UnitySendMessage(string objectName, string method, string message)
		{
			androidMessages.Enqueue(new[] { objectName, method, message });
		}

		// ---------- log ----------

		static readonly Action<string> defaultLog = text => Console.Error.WriteLine(text);
		static readonly bool verbose = Environment.GetEnvironmentVariable("UNITY_LOG") == "1";
		public static Action<string> Log = defaultLog;

		internal static void Write(string text, bool error)
		{
			Action<string> log = Log;
			if (log == null) return;
			if (log != defaultLog) log(text);
			else if (error || verbose) log(text);
		}

		// ---------- object model internals ----------

		internal static bool Live(Component c) { return !c.destroyed && !c.held && !c.owner.asset; }

		internal static Component Create(GameObject go, Type type)
		{
			Component c;
			nextOwner = go;
			try { c = (Component)Activator.CreateInstance(type, true); }
			finally { nextOwner = null; }
			c.owner = go;
			c.order = ++order;
			go.components.Add(c);
			all.Add(c);
			if (ctx != null) { c.held = !ctx.asset; ctx.comps.Add(c); }
			return c;
		}

		/// <summary>Runs action with messages held back; returns the components it created (released by the outermost holder).</summary>
		internal static List<Component> Hold(Action action, bool asset)
		{
			Ctx outer = ctx, mine = new Ctx { asset = asset || (outer != null && outer.asset) };
			ctx = mine;
			try { action(); }
			finally { ctx = outer; }
			if (outer != null && !mine.asset) outer.comps.AddRange(mine.comps);
			return mine.comps;
		}

		internal static void Release(List<Component> comps)
		{
			if (ctx != null) return;
			foreach (Component c in comps) c.held = false;
			foreach (Component c in comps)
				if (!c.destroyed && c.owner.activeInHierarchy) Activate(c);
		}

		internal static void Activate(Component c)
		{
			if (!(c is MonoBehaviour mb) || !Live(c)) return;
			if (!c.awoken) { c.awoken = true; Call(c, "Awake", null); }
			if (!c.destroyed && mb.enabled && c.owner.activeInHierarchy) Enable(c);
		}

		internal static void Enable(Component c)
		{
			if (c.enableSent) return;
			c.enableSent = true;
			Call(c, "OnEnable", null);
		}

		internal static void Disable(Component c)
		{
			if (!c.enableSent) return;
			c.enableSent = false;
			Call(c, "OnDisable", null);
		}

		internal static void ActivationChanged(GameObject go, bool nowActive)
		{
			List<GameObject> list = new List<GameObject>();
			Subtree(go, list, true);
			foreach (GameObject g in list)
				foreach (Component c in g.components.ToArray())
				{
					if (!nowActive) { if (Live(c)) Disable(c); }
					else if (g.activeInHierarchy) Activate(c);
				}
		}

		static void Subtree(GameObject g, List<GameObject> list, bool activeOnly)
		{
			list.Add(g);
			foreach (Transform child in g.transform.children.ToArray())
				if (!activeOnly || child.gameObject.activeSelfValue) Subtree(child.gameObject, list, activeOnly);
		}

		internal static void Kill(GameObject go, bool messages)
		{
			if (go.dying) return;
			List<GameObject> list = new List<GameObject>();
			Subtree(go, list, false);
			foreach (GameObject g in list) g.dying = true;
			if (messages)
			{
				foreach (GameObject g in list)
					foreach (Component c in g.components.ToArray()) if (Live(c)) Disable(c);
				foreach (GameObject g in list)
					foreach (Component c in g.components.ToArray()) if (Live(c) && c.awoken) Call(c, "OnDestroy", null);
			}
			go.transform.Detach();
			foreach (GameObject g in list)
			{
				g.destroyed = true;
				foreach (Component c in g.components) c.destroyed = true;
			}
		}

		internal static void KillComponent(Component c, bool messages)
		{
			if (messages && Live(c))
			{
				Disable(c);
				if (c.awoken) Call(c, "OnDestroy", null);
			}
			c.owner.components.Remove(c);
			c.destroyed = true;
		}

		internal static GameObject Find(string name)
		{
			if (name.IndexOf('/') < 0)
			{
				foreach (GameObject g in gameObjects)
					if (!g.destroyed && !g.asset && g.name == name && g.activeInHierarchy) return g;
				return null;
			}
			string[] parts = name.Trim('/').Split('/');
			foreach (GameObject root in Roots())
			{
				if (root.name != parts[0] || !root.activeSelf) continue;
				Transform t = root.transform;
				for (int i = 1; i < parts.Length && t != null; i++)
					t = t.children.FirstOrDefault(c => c.gameObject.name == parts[i] && c.gameObject.activeSelf);
				if (t != null) return t.gameObject;
			}
			return null;
		}

		internal static Type FindType(string name)
		{
			Type found;
			if (typesByName.TryGetValue(name, out found)) return found;
			foreach (Assembly a in new[] { typeof(Engine).Assembly }.Concat(AppDomain.CurrentDomain.GetAssemblies()))
			{
				Type[] types;
				try { types = a.GetTypes(); }
				catch (ReflectionTypeLoadException e) { types = e.Types.Where(t => t != null).ToArray(); }
				found = types.FirstOrDefault(t => (t.Name == name || t.FullName == name) && typeof(Component).IsAssignableFrom(t));
				if (found != null) break;
			}
			if (found != null) typesByName[name] = found;
			return found;
		}

		// ---------- messages ----------

		/// <summary>Methods of that name with 0 or 1 parameter, any visibility, most derived first (cached per type).</summary>
		static MethodInfo[] Methods(Type type, string name)
		{
			MethodInfo[] found;
			if (methods.TryGetValue((type, name), out found)) return found;
			List<MethodInfo> list = new List<MethodInfo>();
			for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
					if (m.Name == name && !m.IsGenericMethodDefinition && m.GetParameters().Length <= 1) list.Add(m);
			found = list.ToArray();
			methods[(type, name)] = found;
			return found;
		}

		static MethodInfo Pick(Type type, string name, object arg, bool withArg)
		{
			MethodInfo[] ms = Methods(type, name);
			if (withArg)
				foreach (MethodInfo m in ms)
				{
					ParameterInfo[] ps = m.GetParameters();
					if (ps.Length == 1 && (arg == null ? !ps[0].ParameterType.IsValueType : ps[0].ParameterType.IsInstanceOfType(arg))) return m;
				}
			foreach (MethodInfo m in ms) if (m.GetParameters().Length == 0) return m;
			return null;
		}

		/// <summary>Calls a message on a component if it defines it; an exception is logged and the loop goes on.</summary>
		internal static bool Call(Component c, string name, object arg, bool withArg = false)
		{
			MethodInfo m = Pick(c.GetType(), name, arg, withArg);
			if (m == null) return false;
			try { m.Invoke(c, m.GetParameters().Length == 0 ? null : new[] { arg }); }
			catch (TargetInvocationException e) { Fail(c, name, e.InnerException ?? e); }
			catch (Exception e) { Fail(c, name, e); }
			return true;
		}

		static void Fail(Component c, string method, Exception e)
		{
			Write("Exception in " + c.GetType().Name + "." + method + " (" + c.name + "): " + e, true);
		}

		static void CallRunning(string name)
		{
			foreach (Component c in all.ToArray())
				if (c is MonoBehaviour mb && c.started && Live(c) && mb.enabled && c.owner.activeInHierarchy && Methods(c.GetType(), name).Length > 0)
					Call(c, name, null);
		}

		internal static void SendMessage(GameObject go, string name, object value)
		{
			if (go.destroyed || go.asset || !go.activeInHierarchy) return;
			bool received = false;
			foreach (Component c in go.components.ToArray())
				if (c is MonoBehaviour && !c.destroyed && Call(c, name, value, true)) received = true;
			if (!received) Write("SendMessage " + name + " has no receiver! (" + go.name + ")", true);
		}

		static void Triggers()
		{
			List<Collider> cols = new List<Collider>();
			foreach (Component c in all)
				if (c is Collider col && Live(c) && col.enabled && c.owner.activeInHierarchy) cols.Add(col);
			Bounds[] boxes = cols.Select(c => c.bounds).ToArray();
			HashSet<long> now = new HashSet<long>();
			List<Collider[]> entered = new List<Collider[]>();
			for (int i = 0; i < cols.Count; i++)
				for (int j = i + 1; j < cols.Count; j++)
				{
					Collider a = cols[i], b = cols[j];
					// Only bounding boxes are compared, and a pair counts when at least one
					// collider is a trigger and the two sit on different objects; unlike Unity,
					// neither side needs a Rigidbody, and only OnTriggerEnter is ever sent, never
					// OnTriggerStay or OnTriggerExit.
					if ((!a.isTrigger && !b.isTrigger) || a.owner == b.owner || !boxes[i].Overlaps(boxes[j])) continue;
					long key = ((long)a.order << 32) | (uint)b.order;
					now.Add(key);
					if (!overlapping.Contains(key)) entered.Add(new[] { a, b });
				}
			overlapping = now;
			foreach (Collider[] pair in entered)
			{
				SendTrigger(pair[0], pair[1]);
				SendTrigger(pair[1], pair[0]);
			}
		}

		static void SendTrigger(Collider self, Collider other)
		{
			if (!Live(self) || !Live(other) || !self.owner.activeInHierarchy) return;
			foreach (Component c in self.owner.components.ToArray())
				if (c is MonoBehaviour && Live(c) && c.awoken) Call(c, "OnTriggerEnter", other, true);
		}

		// ---------- coroutines and Invoke ----------

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			Routine r = new Routine { owner = owner };
			r.stack.Push(routine);
			if (!owner.gameObject.activeInHierarchy)
			{
				Write("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!", true);
				r.handle.done = true;
				return r.handle;
			}
			if (Advance(r)) routines.Add(r);
			return r.handle;
		}

		/// <summary>Runs to the next yield: a nested IEnumerator runs inside, a Coroutine is waited for, anything else waits a frame.</summary>
		static bool Advance(Routine r)
		{
			while (r.stack.Count > 0)
			{
				IEnumerator e = r.stack.Peek();
				bool more;
				try { more = e.MoveNext(); }
				catch (Exception ex) { Fail(r.owner, "coroutine", ex); r.stack.Clear(); break; }
				if (!more) { r.stack.Pop(); continue; }
				if (e.Current is IEnumerator nested) { r.stack.Push(nested); continue; }
				if (e.Current is Coroutine c && !c.done) r.wait = c;
				return true;
			}
			r.handle.done = true;
			return false;
		}

		static void RunCoroutines()
		{
			foreach (Routine r in routines.ToArray())
			{
				if (r.owner.destroyed || !r.owner.gameObject.activeInHierarchy)
				{
					routines.Remove(r);
					r.handle.done = true;
					continue;
				}
				if (r.wait != null && !r.wait.done) continue;
				r.wait = null;
				if (!Advance(r)) routines.Remove(r);
			}
		}

		internal static void AddInvoke(MonoBehaviour owner, string method, float delay)
		{
			timers.Add(new Timer { owner = owner, method = method, due = time + delay });
		}

		static void RunTimers()
		{
			foreach (Timer t in timers.ToArray())
			{
				if (t.owner.destroyed) { timers.Remove(t); continue; }
				if (t.due > time + 1e-7) continue;
				timers.Remove(t);
				if (!Call(t.owner, t.method, null))
					Write("Trying to Invoke method: " + t.owner.GetType().Name + "." + t.method + " couldn't be called.", true);
			}
		}
	}

	/// <summary>Instantiate: clones a hierarchy and copies serialized fields the way Unity's serializer does.</summary>
	static class Cloner
	{
		internal static Object Clone(GameObject original, Component wanted)
		{
			Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
			List<Component> created = Engine.Hold(() =>
			{
				GameObject root = CloneObject(original, null, map);
				Transform src = original.transform;
				if (src.parentTransform != null)
				{
					root.transform.localPosition = src.position;
					root.transform.Rotation = src.Rotation;
				}
				foreach (KeyValuePair<Object, Object> pair in map.ToArray())
					if (pair.Key is Component c && !(c is Transform))
					{
						c.CopyTo((Component)pair.Value);
						CopyFields(c, pair.Value, c.GetType(), map, 0);
					}
			}, false);
			Engine.Release(created);
			return map[(Object)wanted ?? original];
		}

		static GameObject CloneObject(GameObject src, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject g = new GameObject(parent == null ? src.name + "(Clone)" : src.name);
			g.activeSelfValue = (parent == null && src.asset) || src.activeSelfValue;
			map[src] = g;
			map[src.transform] = g.transform;
			src.transform.CopyTo(g.transform);
			if (parent != null) { g.transform.parentTransform = parent; parent.children.Add(g.transform); }
			foreach (Component c in src.components.ToArray())
				if (!(c is Transform)) map[c] = Engine.Create(g, c.GetType());
			foreach (Transform child in src.transform.children.ToArray()) CloneObject(child.gameObject, g.transform, map);
			return g;
		}

		/// <summary>Serialized fields of a user type: public instance fields, not readonly and not [NonSerialized], of a serializable type.</summary>
		static void CopyFields(object src, object dst, Type type, Dictionary<Object, Object> map, int depth)
		{
			for (Type t = type; t != null && t != typeof(object) && t.Assembly != typeof(Object).Assembly; t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public))
					if (Serialized(f) && IsSerializable(f.FieldType))
						f.SetValue(dst, Copy(f.GetValue(src), f.FieldType, map, depth));
		}

		static object Copy(object value, Type type, Dictionary<Object, Object> map, int depth)
		{
			if (typeof(Object).IsAssignableFrom(type))
			{
				Object mapped;
				return value is Object o && map.TryGetValue(o, out mapped) ? mapped : value;
			}
			if (type == typeof(string)) return value ?? "";
			if (type.IsValueType) return value;
			if (type.IsArray)
			{
				Type element = type.GetElementType();
				Array source = value as Array;
				Array copy = Array.CreateInstance(element, source == null ? 0 : source.Length);
				for (int i = 0; i < copy.Length; i++) copy.SetValue(Copy(source.GetValue(i), element, map, depth + 1), i);
				return copy;
			}
			if (IsList(type))
			{
				Type element = type.GetGenericArguments()[0];
				IList copy = (IList)Activator.CreateInstance(type);
				if (value != null) foreach (object item in (IList)value) copy.Add(Copy(item, element, map, depth + 1));
				return copy;
			}
			if (depth > 7) return null;
			object instance = Activator.CreateInstance(type, true);
			if (value != null) CopyFields(value, instance, type, map, depth + 1);
			return instance;
		}

		internal static bool Serialized(FieldInfo f) { return !f.IsInitOnly && !f.IsLiteral && !f.IsDefined(typeof(NonSerializedAttribute), false); }

		internal static bool IsList(Type t) { return t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>); }

		internal static bool IsPlainSerializable(Type t)
		{
			return t.IsClass && !t.IsAbstract && t.IsDefined(typeof(SerializableAttribute), false) && !typeof(Delegate).IsAssignableFrom(t)
				&& !typeof(Object).IsAssignableFrom(t) && t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null;
		}

		static bool IsSerializable(Type t)
		{
			if (t.IsPrimitive || t.IsEnum || t.IsValueType || t == typeof(string) || typeof(Object).IsAssignableFrom(t)) return true;
			if (t.IsArray) return t.GetArrayRank() == 1 && IsSerializable(t.GetElementType());
			if (IsList(t)) return IsSerializable(t.GetGenericArguments()[0]);
			return IsPlainSerializable(t);
		}
	}

	public static class Time
	{
		/// <summary>1/60 s times timeScale; 0.02 inside FixedUpdate.</summary>
		public static float deltaTime { get { return Engine.inFixed ? Engine.FixedStep : Engine.frameDelta; } }
		public static float time { get { return (float)(Engine.inFixed ? Engine.fixedTime : Engine.time); } }
		public static int frameCount { get { return Engine.frame; } }
		public static float realtimeSinceStartup { get { return (float)Engine.clock.Elapsed.TotalSeconds; } }
		public static float timeScale { get { return Engine.timeScale; } set { Engine.timeScale = value; } }
	}

	public static class Input
	{
		public static Vector3 acceleration { get { return Engine.acceleration; } }
		public static Vector3 mousePosition { get { return Engine.mousePosition; } }
		public static bool GetKeyDown(KeyCode key) { return Engine.keysDown.Contains(key); }
		/// <summary>
		/// Only button 0 is tracked, so buttons 1 and 2 always read false here, whereas Unity
		/// reports the right and middle buttons.
		/// </summary>
		public static bool GetMouseButton(int button) { return button == 0 && Engine.mouseHeld; }
		public static bool GetMouseButtonDown(int button) { return button == 0 && Engine.mouseDown; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && Engine.mouseUp; }
	}

	public static class Application
	{
		/// <summary>
		/// Always reports a local network connection, while Unity reports the device's current
		/// network state, so a check for NotReachable is never true here.
		/// </summary>
		public static NetworkReachability internetReachability { get { return NetworkReachability.ReachableViaLocalAreaNetwork; } }
		/// <summary>
		/// Fixed at LinuxPlayer whatever system the host runs on, unlike Unity, which returns the
		/// platform the player actually runs on.
		/// </summary>
		public static RuntimePlatform platform { get { return RuntimePlatform.LinuxPlayer; } }
		public static bool runInBackground { get; set; }
		/// <summary>
		/// The value is only stored and read back; frames advance only when the host calls Step or
		/// Run, whereas Unity paces its player loop by this setting.
		/// </summary>
		public static int targetFrameRate { get; set; }

		/// <summary>Loads the scene at the end of the frame.</summary>
		public static void LoadLevel(string name)
		{
			if (Engine.SceneRegistered(name)) Engine.pendingLevel = name;
			else Debug.LogError("Level '" + name + "' couldn't be loaded because it has not been added to the build settings.");
		}

		public static void Quit() { Engine.QuitRequested = true; }
	}

	public static class Screen
	{
		public static int width { get { return Engine.ScreenWidth; } }
		public static int height { get { return Engine.ScreenHeight; } }
		/// <summary>
		/// Only stored; in Unity this setting keeps a mobile screen from dimming (NeverSleep is
		/// -1), and here it has no effect.
		/// </summary>
		public static int sleepTimeout { get; set; }
	}

	public sealed class SleepTimeout { public const int NeverSleep = -1; }

	public static class Resources
	{
		/// <summary>What the host registered for the path (built once, cached), else a blank GameObject template.</summary>
		public static Object Load(string path) { return Engine.LoadAsset(path); }
		/// <summary>
		/// Unloads nothing and returns a new AsyncOperation, so cached assets stay until Reset,
		/// whereas Unity frees assets that are no longer referenced.
		/// </summary>
		public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation(); }
	}

	/// <summary>Kept in Engine.PrefsPath, one "int|float TAB key TAB value" a line; loaded on first use, saved on every Set.</summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, object> values;

		internal static void Unload() { values = null; }

		static Dictionary<string, object> Values
		{
			get
			{
				if (values != null) return values;
				values = new Dictionary<string, object>();
				string path = Engine.PrefsPath;
				if (!File.Exists(path)) return values;
				foreach (string line in File.ReadAllLines(path))
				{
					string[] p = line.Split('\t');
					if (p.Length != 3) continue;
					if (p[0] == "int") values[p[1]] = int.Parse(p[2], CultureInfo.InvariantCulture);
					else if (p[0] == "float") values[p[1]] = float.Parse(p[2], CultureInfo.InvariantCulture);
				}
				return values;
			}
		}

		static void Set(string key, object value)
		{
			Values[key] = value;
			// The whole file is rewritten on every Set and holds only int and float entries, while
			// Unity keeps changes in memory and writes them to disk on application quit or on
			// PlayerPrefs.Save.
			File.WriteAllLines(Engine.PrefsPath, values.Select(p => (p.Value is int ? "int\t" : "float\t") + p.Key + "\t"
				+ ((IFormattable)p.Value).ToString(p.Value is int ? null : "R", CultureInfo.InvariantCulture)));
		}

		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue) { object v; return Values.TryGetValue(key, out v) && v is int i ? i : defaultValue; }
		public static float GetFloat(string key) { return GetFloat(key, 0f); }
		public static float GetFloat(string key, float defaultValue) { object v; return Values.TryGetValue(key, out v) && v is float f ? f : defaultValue; }
		public static void SetInt(string key, int value) { Set(key, value); }
		public static void SetFloat(string key, float value) { Set(key, value); }
	}

	public static class Debug
	{
		public static void Log(object message) { Engine.Write(message == null ? "Null" : message.ToString(), false); }
		public static void LogWarning(object message) { Engine.Write("Warning: " + message, false); }
		public static void LogError(object message) { Engine.Write("Error: " + message, true); }
	}
}
