// Stand-in for Unity's player loop, the host's side of it: the frame loop (FixedUpdate, plain
// physics, Update, Invoke, coroutines, LateUpdate, destroys, scene loads), the message calls,
// Instantiate's copy and the calls that example/ and the tests make as the engine would.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Coroutine
	{
		internal MonoBehaviour owner;
		internal string method;
		internal IEnumerator root;
		internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
		internal object wait;
		internal float wakeAt;
		internal int readyFrame;
		internal bool done;
	}

	public class YieldInstruction { }
	public sealed class WaitForSeconds : YieldInstruction { internal float seconds; public WaitForSeconds(float s) { seconds = s; } }
	public sealed class WaitForEndOfFrame : YieldInstruction { }

	/// <summary>The host's calls: frames, prefabs, the data folder, scene builders, a fresh world.</summary>
	public static class Engine
	{
		class PendingInvoke { public MonoBehaviour b; public string m; public float due, rate; }

		static List<GameObject> all = new List<GameObject>();
		static List<PendingInvoke> invokes = new List<PendingInvoke>();
		static List<Coroutine> routines = new List<Coroutine>();
		static List<KeyValuePair<Object, float>> doomed = new List<KeyValuePair<Object, float>>();
		static Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		internal static string pendingScene;
		internal static int frame;
		internal static List<string> opened = new List<string>();

		/// <summary>Called with the level's name after a scene load, so the host can build it.</summary>
		public static Action<string> SceneLoaded;
		/// <summary>Exceptions the scripts threw; the engine logs them and goes on.</summary>
		public static List<Exception> Errors = new List<Exception>();
		/// <summary>URLs passed to Application.OpenURL, and whether Application.Quit was called.</summary>
		public static List<string> OpenedUrls { get { return opened; } }
		public static bool QuitCalled;
		/// <summary>The seed Random takes at each Reset, so a run can be repeated.</summary>
		public static int Seed = 1;

		/// <summary>Forgets the whole world, time, input and saves folder (a fresh temp folder).</summary>
		public static void Reset()
		{
			foreach (GameObject g in all.ToList()) { g.destroyed = true; foreach (Component c in g.components) c.destroyed = true; }
			all.Clear(); invokes.Clear(); routines.Clear(); doomed.Clear(); opened.Clear(); Errors.Clear();
			pendingScene = null; SceneLoaded = null; QuitCalled = false; frame = 0;
			Time.Reset(); Input.Reset(); Application.Reset(); Random.InitState(Seed);
			Physics.gravity = new Vector3(0, -9.81f, 0);
			UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.Reset();
			Stand.Reset();
		}

		/// <summary>Marks a GameObject as an asset: it gets no messages and is not found, its copies live.</summary>
		public static GameObject MarkPrefab(GameObject g) { g.prefab = true; return g; }
		/// <summary>A new GameObject made as an asset from the start, so its components don't wake.</summary>
		public static GameObject Prefab(string name) { GameObject g = new GameObject(name); g.prefab = true; return g; }
		public static void SetPersistentDataPath(string path) { Application.persistentDataPathField = path; }

		public static void Run(int frames, float dt = 1f / 60f) { for (int i = 0; i < frames; i++) Step(dt); }

		/// <summary>One frame; physicsStep false runs it without a physics step (FixedUpdate and the
		/// bodies' move), as a frame rate above the physics rate does.</summary>
		public static void Step(float dt = 1f / 60f, bool physicsStep = true)
		{
			frame++;
			Time.Advance(dt);
			Starts();
			if (physicsStep)
			{
				// Runs exactly one FixedUpdate and physics step per frame with the frame's delta,
				// or none when physicsStep is false, whereas Unity runs as many fixed steps of
				// Time.fixedDeltaTime as elapsed time calls for, which can be zero, one or several
				// in a frame.
				foreach (MonoBehaviour b in Behaviours()) if (b.isActiveAndEnabled) Call(b, "FixedUpdate", null, false);
				Physics.Step(Time.deltaTime);
			}
			Starts();
			foreach (MonoBehaviour b in Behaviours()) if (b.isActiveAndEnabled && b.started) Call(b, "Update", null, false);
			foreach (GameObject g in Live()) foreach (NavMeshAgent a in g.GetComponents<NavMeshAgent>()) if (a.isActiveAndEnabled) a.Tick();
			foreach (PendingInvoke c in invokes.ToList())
			{
				if (!invokes.Contains(c) || c.due > Time.time) continue;
				if (c.rate > 0) c.due += c.rate; else invokes.Remove(c);
				if (!c.b.destroyed) Call(c.b, c.m, null, false);
			}
			Resume(false);
			foreach (MonoBehaviour b in Behaviours()) if (b.isActiveAndEnabled && b.started) Call(b, "LateUpdate", null, false);
			Resume(true);
			foreach (KeyValuePair<Object, float> d in doomed.ToList())
				if (d.Value <= Time.time) { doomed.Remove(d); DestroyNow(d.Key); }
			Input.EndFrame();
			UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.EndFrame();
			if (pendingScene != null)
			{
				string s = pendingScene; pendingScene = null;
				foreach (GameObject g in all.ToList()) if (!g.destroyed && g.transform.parent == null && !g.keep && !g.prefab) DestroyNow(g);
				Application.loadedLevelNameField = s;
				if (SceneLoaded != null) SceneLoaded(s);
			}
		}

		internal static IEnumerable<GameObject> Live() { return all.Where(g => !g.destroyed).ToList(); }
		static List<MonoBehaviour> Behaviours() { return all.Where(g => !g.destroyed).SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList(); }
		static void Starts()
		{
			foreach (MonoBehaviour b in Behaviours())
				if (!b.started && b.awoken && b.isActiveAndEnabled) { b.started = true; Call(b, "Start", null, false); }
		}

		internal static void Register(GameObject g) { all.Add(g); }

		internal static void Added(Component c)
		{
			MonoBehaviour b = c as MonoBehaviour;
			if (b != null && c.gameObject.activeInHierarchy) Wake(b);
		}
		static void Wake(MonoBehaviour b)
		{
			if (!b.awoken) { b.awoken = true; Call(b, "Awake", null, false); }
			if (b.enabledField && !b.enabledCalled && !b.destroyed && b.gameObject.activeInHierarchy) { b.enabledCalled = true; Call(b, "OnEnable", null, false); }
		}
		static void Sleep(MonoBehaviour b)
		{
			if (b.enabledCalled) { b.enabledCalled = false; Call(b, "OnDisable", null, false); }
		}

		internal static void ActivationChanged(GameObject g, bool active)
		{
			foreach (Component c in g.components.ToList())
			{
				MonoBehaviour b = c as MonoBehaviour;
				if (b == null || b.destroyed) continue;
				if (active) Wake(b); else { Sleep(b); StopCoroutines(b, r => true); }
			}
			foreach (Transform ch in g.transform.children.ToList())
				if (ch.gameObject.activeSelfField && !ch.gameObject.destroyed) ActivationChanged(ch.gameObject, active);
		}
		internal static void EnabledChanged(Behaviour be, bool active)
		{
			MonoBehaviour b = be as MonoBehaviour;
			if (b == null) return;
			if (active) Wake(b); else Sleep(b);
		}

		internal static void ScheduleDestroy(Object o, float t) { doomed.Add(new KeyValuePair<Object, float>(o, Time.time + Mathf.Max(0f, t))); }
		internal static void DestroyNow(Object o)
		{
			if (o.destroyed) return;
			GameObject g = o as GameObject;
			if (g != null)
			{
				if (g.activeInHierarchy) ActivationChanged(g, false);
				foreach (Transform ch in g.transform.children.ToList()) DestroyNow(ch.gameObject);
				foreach (Component c in g.components.ToList()) Gone(c);
				if (g.transform.parentField != null) g.transform.parentField.children.Remove(g.transform);
				g.destroyed = true;
				all.Remove(g);
				return;
			}
			Component comp = o as Component;
			if (comp is MonoBehaviour) Sleep((MonoBehaviour)comp);
			if (comp != null) { Gone(comp); comp.gameObject.components.Remove(comp); }
			o.destroyed = true;
		}
		static void Gone(Component c)
		{
			MonoBehaviour b = c as MonoBehaviour;
			if (b != null && b.awoken) Call(b, "OnDestroy", null, false);
			c.destroyed = true;
			invokes.RemoveAll(i => i.b == c);
			routines.RemoveAll(r => r.owner == c);
		}

		// ---- messages ----
		internal static MethodInfo Find(Type t, string name)
		{
			string key = t.FullName + ":" + name;
			MethodInfo m;
			if (methods.TryGetValue(key, out m)) return m;
			for (Type x = t; x != null && m == null; x = x.BaseType)
				m = x.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.Where(mi => mi.Name == name && mi.GetParameters().Length <= 1).OrderByDescending(mi => mi.GetParameters().Length).FirstOrDefault();
			methods[key] = m;
			return m;
		}

		internal static bool Call(MonoBehaviour b, string name, object arg, bool message)
		{
			MethodInfo m = Find(b.GetType(), name);
			if (m == null) return false;
			if (message && !b.gameObject.activeInHierarchy) return false;
			ParameterInfo[] ps = m.GetParameters();
			try
			{
				object r = m.Invoke(b, ps.Length == 0 ? new object[0] : new[] { arg });
				if (r is IEnumerator) StartCoroutine(b, (IEnumerator)r, name);
			}
			catch (TargetInvocationException e) { Log(e.InnerException); }
			catch (ArgumentException e) { Log(e); }
			return true;
		}
		internal static void Log(Exception e) { Errors.Add(e); Debug.LogException(e); }

		// ---- Invoke ----
		internal static void AddInvoke(MonoBehaviour b, string m, float t, float rate) { invokes.Add(new PendingInvoke { b = b, m = m, due = Time.time + t, rate = rate }); }
		internal static void CancelInvoke(MonoBehaviour b, string m) { invokes.RemoveAll(i => i.b == b && (m == null || i.m == m)); }
		internal static bool IsInvoking(MonoBehaviour b, string m) { return invokes.Any(i => i.b == b && (m == null || i.m == m)); }

		// ---- coroutines ----
		internal static Coroutine StartCoroutine(MonoBehaviour b, IEnumerator e, string method)
		{
			Coroutine c = new Coroutine { owner = b, method = method, root = e };
			// On an inactive object this returns a finished Coroutine and runs nothing, silently,
			// whereas Unity logs an error for it.
			if (e == null || !b.gameObject.activeInHierarchy) { c.done = true; return c; }
			c.stack.Push(e);
			routines.Add(c);
			Advance(c);
			return c;
		}
		internal static void StopCoroutines(MonoBehaviour b, Func<Coroutine, bool> which)
		{
			foreach (Coroutine c in routines.Where(r => r.owner == b && which(r)).ToList()) { c.done = true; routines.Remove(c); }
		}
		static void Advance(Coroutine c)
		{
			while (c.stack.Count > 0)
			{
				IEnumerator top = c.stack.Peek();
				bool more;
				try { more = top.MoveNext(); }
				catch (Exception e) { Log(e); more = false; c.stack.Clear(); }
				if (!more) { if (c.stack.Count > 0) c.stack.Pop(); continue; }
				object y = top.Current;
				if (y is IEnumerator) { c.stack.Push((IEnumerator)y); continue; }
				c.wait = y;
				c.readyFrame = frame + 1;
				if (y is WaitForSeconds) c.wakeAt = Time.time + ((WaitForSeconds)y).seconds;
				return;
			}
			c.done = true;
			routines.Remove(c);
		}
		static void Resume(bool endOfFrame)
		{
			foreach (Coroutine c in routines.ToList())
			{
				if (c.done || !routines.Contains(c)) continue;
				if (c.owner.destroyed) { routines.Remove(c); continue; }
				bool go;
				if (endOfFrame) go = c.wait is WaitForEndOfFrame;
				else if (c.wait is WaitForEndOfFrame) go = false;
				else if (c.wait is WaitForSeconds) go = Time.time >= c.wakeAt;
				else if (c.wait is Coroutine) go = ((Coroutine)c.wait).done;
				else go = frame >= c.readyFrame;
				if (go) Advance(c);
			}
		}

		// ---- Instantiate ----
		internal static Object Clone(Object original, Vector3? pos, Quaternion? rot, Transform parent)
		{
			GameObject src = original is Component ? ((Component)original).gameObject : (GameObject)original;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject copy = Copy(src, map, null);
			copy.name = src.name + "(Clone)";
			if (parent != null) copy.transform.SetParent(parent, false);
			if (pos.HasValue) copy.transform.position = pos.Value;
			if (rot.HasValue) copy.transform.rotation = rot.Value;
			// A Transform's state and hierarchy were copied by Copy; copying its fields again would undo
			// the position, rotation and parent given above.
			foreach (KeyValuePair<Object, Object> p in map) if (p.Key is Component && !(p.Key is Transform)) CopyFields(p.Key, p.Value, map);
			if (copy.activeInHierarchy) ActivationChanged(copy, true);
			return map[original];
		}
		static GameObject Copy(GameObject src, Dictionary<Object, Object> map, Transform parent)
		{
			GameObject g = new GameObject(src.name, src.transform is RectTransform ? new[] { typeof(RectTransform) } : new Type[0]);
			g.tag = src.tag; g.layer = src.layer; g.activeSelfField = src.activeSelfField;
			g.transform.CopyFrom(src.transform);
			g.transform.parentField = null;
			if (parent != null) { g.transform.parentField = parent; parent.children.Add(g.transform); }
			map[src] = g; map[src.transform] = g.transform;
			if (src.transform is RectTransform) ((RectTransform)g.transform).sizeDelta = ((RectTransform)src.transform).sizeDelta;
			foreach (Component c in src.components)
			{
				if (c is Transform || c.destroyed) continue;
				Component n = (Component)Activator.CreateInstance(c.GetType());
				n.Attach(g);
				g.components.Add(n);
				map[c] = n;
			}
			foreach (Transform ch in src.transform.children) Copy(ch.gameObject, map, g.transform);
			return g;
		}
		static void CopyFields(Object from, Object to, Dictionary<Object, Object> map)
		{
			bool engineType = from.GetType().Assembly == typeof(Engine).Assembly;
			for (Type t = from.GetType(); t != typeof(Component) && t != typeof(Behaviour) && t != typeof(MonoBehaviour) && t != null; t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (!engineType && (f.IsNotSerialized || !(f.IsPublic || f.IsDefined(typeof(SerializeField), true)))) continue;
					object v = f.GetValue(from);
					f.SetValue(to, CopyValue(v, f.FieldType, map, engineType));
				}
			if (from is Behaviour) ((Behaviour)to).enabledField = ((Behaviour)from).enabledField;
		}
		static object CopyValue(object v, Type type, Dictionary<Object, Object> map, bool engineType)
		{
			if (v == null || v is string || type.IsPrimitive || type.IsEnum) return v;
			Object o = v as Object;
			if (o != null) { Object m; return map.TryGetValue(o, out m) ? m : v; }
			Array a = v as Array;
			if (a != null)
			{
				Array n = Array.CreateInstance(type.GetElementType(), a.Length);
				for (int i = 0; i < a.Length; i++) n.SetValue(CopyValue(a.GetValue(i), type.GetElementType(), map, engineType), i);
				return n;
			}
			if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
			{
				IList n = (IList)Activator.CreateInstance(type);
				foreach (object x in (IList)v) n.Add(CopyValue(x, type.GetGenericArguments()[0], map, engineType));
				return n;
			}
			if (type.IsValueType) return v;
			if (engineType && type.IsGenericType && type.GetGenericTypeDefinition() == typeof(Dictionary<,>)) return Activator.CreateInstance(type, v);
			// Any other reference, such as a plain class instance or a script's Dictionary, ends
			// up shared by original and copy here, whereas Unity gives the copy its own instance
			// of a serializable class and does not carry over fields it cannot serialize.
			return v;
		}
	}
}
