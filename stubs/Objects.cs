// Stand-in for Unity's object model: Object, GameObject, Component, Behaviour, MonoBehaviour,
// Transform and RectTransform. Plain code written from the scripts' calls; the lifecycle and the
// frame loop live in Engine.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public class Object
	{
		string _name;
		internal bool destroyed;
		public virtual string name { get { return _name; } set { _name = value; } }

		static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.destroyed; }
		public static bool operator ==(Object a, Object b) { bool na = IsNull(a), nb = IsNull(b); if (na || nb) return na && nb; return ReferenceEquals(a, b); }
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return !IsNull(o); }
		public override bool Equals(object o) { return o is Object ? this == (Object)o : (o == null && destroyed); }
		public override int GetHashCode() { return base.GetHashCode(); }
		/// <summary>
		/// The string is the bare name here, while Unity's Object.ToString gives the name followed
		/// by the type in parentheses.
		/// </summary>
		public override string ToString() { return name; }

		public static void Destroy(Object obj) { Destroy(obj, 0f); }
		public static void Destroy(Object obj, float t) { if (obj) Engine.ScheduleDestroy(obj, t); }
		public static void DontDestroyOnLoad(Object obj)
		{
			GameObject go = obj is Component ? ((Component)obj).gameObject : obj as GameObject;
			if (go != null) go.transform.root.gameObject.keep = true;
		}

		public static Object Instantiate(Object original) { return Engine.Clone(original, null, null, null); }
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) { return Engine.Clone(original, position, rotation, null); }
		public static T Instantiate<T>(T original) where T : Object { return (T)Engine.Clone(original, null, null, null); }
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object { return (T)Engine.Clone(original, position, rotation, null); }
		public static T Instantiate<T>(T original, Transform parent) where T : Object { return (T)Engine.Clone(original, null, null, parent); }

		public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectOfType(typeof(T)); }
		public static Object FindObjectOfType(Type t) { return FindObjectsOfType(t).FirstOrDefault(); }
		public static Object[] FindObjectsOfType(Type t)
		{
			return Engine.Live().Where(g => g.activeInHierarchy).SelectMany(g => g.components).Where(c => t.IsInstanceOfType(c)).Cast<Object>().ToArray();
		}
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool activeSelfField = true, keep, prefab;
		public string tag = "Untagged";
		public int layer;
		public Transform transform { get; private set; }
		public GameObject gameObject { get { return this; } }

		public GameObject() : this("New Game Object") { }
		public GameObject(string name, params Type[] comps)
		{
			this.name = name;
			transform = comps.Contains(typeof(RectTransform)) ? new RectTransform() : new Transform();
			transform.Attach(this);
			components.Add(transform);
			Engine.Register(this);
			foreach (Type t in comps) if (t != typeof(RectTransform) && t != typeof(Transform)) AddComponent(t);
		}

		public bool activeSelf { get { return activeSelfField; } }
		public bool activeInHierarchy
		{
			get { return !destroyed && !prefab && activeSelfField && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			if (activeSelfField == value) return;
			bool was = activeInHierarchy;
			activeSelfField = value;
			if (was != activeInHierarchy) Engine.ActivationChanged(this, !was);
		}

		/// <summary>
		/// This stub only compares strings, so an undefined tag gives false, whereas Unity logs an
		/// error for a tag that is not defined.
		/// </summary>
		public bool CompareTag(string t) { return tag == t; }

		public Component AddComponent(Type t)
		{
			if (t == typeof(RectTransform) || t == typeof(Transform)) { if (t == typeof(RectTransform) && !(transform is RectTransform)) SwapRect(); return transform; }
			Component c = (Component)Activator.CreateInstance(t);
			c.Attach(this);
			components.Add(c);
			Engine.Added(c);
			return c;
		}
		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		void SwapRect()
		{
			RectTransform r = new RectTransform();
			r.CopyFrom(transform);
			r.Attach(this);
			components[components.IndexOf(transform)] = r;
			foreach (Transform ch in transform.children.ToList()) ch.parentField = r;
			r.children.AddRange(transform.children);
			if (transform.parent != null) { int i = transform.parent.children.IndexOf(transform); transform.parent.children[i] = r; }
			transform = r;
		}

		public Component GetComponent(Type t) { return components.FirstOrDefault(c => t.IsInstanceOfType(c) && !c.destroyed); }
		public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
		public Component GetComponent(string type) { return components.FirstOrDefault(c => c.GetType().Name == type && !c.destroyed); }
		public T[] GetComponents<T>() { return components.Where(c => c is T && !c.destroyed).Cast<T>().ToArray(); }
		public T GetComponentInChildren<T>() { return GetComponentInChildren<T>(false); }
		public T GetComponentInChildren<T>(bool includeInactive) { return GetComponentsInChildren<T>(includeInactive).FirstOrDefault(); }
		public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }
		public T[] GetComponentsInChildren<T>(bool includeInactive)
		{
			List<T> r = new List<T>();
			Collect(this, includeInactive, r);
			return r.ToArray();
		}
		static void Collect<T>(GameObject g, bool inactive, List<T> r)
		{
			if (!inactive && !g.activeSelfField) return;
			r.AddRange(g.components.Where(c => c is T && !c.destroyed).Cast<T>());
			foreach (Transform ch in g.transform.children) Collect(ch.gameObject, inactive, r);
		}
		public T GetComponentInParent<T>()
		{
			for (Transform t = transform; t != null; t = t.parent) { T c = t.gameObject.GetComponent<T>(); if (c != null && !c.Equals(null)) return c; }
			return default(T);
		}

		public void SendMessage(string method) { SendMessage(method, null, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string method, object value) { SendMessage(method, value, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string method, SendMessageOptions o) { SendMessage(method, null, o); }
		/// <summary>
		/// The options argument is never read in this stub. In Unity, RequireReceiver logs an error
		/// when no component has the method, and DontRequireReceiver stays silent.
		/// </summary>
		public void SendMessage(string method, object value, SendMessageOptions o)
		{
			if (destroyed) return;
			foreach (Component c in components.ToList()) if (c is MonoBehaviour && !c.destroyed) Engine.Call((MonoBehaviour)c, method, value, true);
		}
		public void BroadcastMessage(string method) { BroadcastMessage(method, null, SendMessageOptions.RequireReceiver); }
		public void BroadcastMessage(string method, object value) { BroadcastMessage(method, value, SendMessageOptions.RequireReceiver); }
		public void BroadcastMessage(string method, object value, SendMessageOptions o)
		{
			if (!activeInHierarchy) return;
			SendMessage(method, value, o);
			foreach (Transform ch in transform.children.ToList()) ch.gameObject.BroadcastMessage(method, value, o);
		}

		/// <summary>
		/// The whole name is compared as it stands. Unity instead treats a name containing '/' as a
		/// path through the hierarchy.
		/// </summary>
		public static GameObject Find(string name) { return Engine.Live().FirstOrDefault(g => g.name == name && g.activeInHierarchy); }
		public static GameObject FindWithTag(string tag) { return FindGameObjectWithTag(tag); }
		/// <summary>
		/// A tag that is not defined gives null in this stub, unlike Unity, which throws.
		/// </summary>
		public static GameObject FindGameObjectWithTag(string tag) { return Engine.Live().FirstOrDefault(g => g.tag == tag && g.activeInHierarchy); }
	}

	public class Component : Object
	{
		GameObject go;
		internal virtual void Attach(GameObject g) { go = g; }
		public GameObject gameObject { get { return go; } }
		public Transform transform { get { return go.transform; } }
		public override string name { get { return go.name; } set { go.name = value; } }
		public string tag { get { return go.tag; } set { go.tag = value; } }
		public bool CompareTag(string t) { return go.tag == t; }
		public Component GetComponent(Type t) { return go.GetComponent(t); }
		public T GetComponent<T>() { return go.GetComponent<T>(); }
		public Component GetComponent(string t) { return go.GetComponent(t); }
		public T[] GetComponents<T>() { return go.GetComponents<T>(); }
		public T GetComponentInChildren<T>() { return go.GetComponentInChildren<T>(); }
		public T GetComponentInChildren<T>(bool inactive) { return go.GetComponentInChildren<T>(inactive); }
		public T[] GetComponentsInChildren<T>() { return go.GetComponentsInChildren<T>(); }
		public T[] GetComponentsInChildren<T>(bool inactive) { return go.GetComponentsInChildren<T>(inactive); }
		public T GetComponentInParent<T>() { return go.GetComponentInParent<T>(); }
		public void SendMessage(string m) { go.SendMessage(m); }
		public void SendMessage(string m, object v) { go.SendMessage(m, v); }
		public void SendMessage(string m, object v, SendMessageOptions o) { go.SendMessage(m, v, o); }
		public void SendMessage(string m, SendMessageOptions o) { go.SendMessage(m, o); }
		public void BroadcastMessage(string m) { go.BroadcastMessage(m); }
		public void BroadcastMessage(string m, object v) { go.BroadcastMessage(m, v); }
	}

	public class Behaviour : Component
	{
		internal bool enabledField = true;
		public bool enabled
		{
			get { return enabledField; }
			set
			{
				if (enabledField == value) return;
				bool was = isActiveAndEnabled;
				enabledField = value;
				if (was != isActiveAndEnabled) Engine.EnabledChanged(this, !was);
			}
		}
		public bool isActiveAndEnabled { get { return enabledField && !destroyed && gameObject.activeInHierarchy; } }
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started, enabledCalled;

		public void Invoke(string method, float time) { Engine.AddInvoke(this, method, time, -1f); }
		public void InvokeRepeating(string method, float time, float rate) { Engine.AddInvoke(this, method, time, rate); }
		public void CancelInvoke() { Engine.CancelInvoke(this, null); }
		public void CancelInvoke(string method) { Engine.CancelInvoke(this, method); }
		public bool IsInvoking(string method) { return Engine.IsInvoking(this, method); }
		public bool IsInvoking() { return Engine.IsInvoking(this, null); }

		public Coroutine StartCoroutine(IEnumerator routine) { return Engine.StartCoroutine(this, routine, null); }
		public Coroutine StartCoroutine(string method) { return StartCoroutine(method, null); }
		public Coroutine StartCoroutine(string method, object value)
		{
			MethodInfo m = Engine.Find(GetType(), method);
			object[] args = m.GetParameters().Length == 0 ? new object[0] : new[] { value };
			return Engine.StartCoroutine(this, (IEnumerator)m.Invoke(this, args), method);
		}
		public void StopCoroutine(string method) { Engine.StopCoroutines(this, c => c.method == method); }
		public void StopCoroutine(IEnumerator routine) { Engine.StopCoroutines(this, c => c.root == routine); }
		public void StopCoroutine(Coroutine routine) { Engine.StopCoroutines(this, c => c == routine); }
		public void StopAllCoroutines() { Engine.StopCoroutines(this, c => true); }

		public static void print(object message) { Debug.Log(message); }
	}

	public class Transform : Component, IEnumerable
	{
		internal Transform parentField;
		internal readonly List<Transform> children = new List<Transform>();
		Vector3 lpos, lscale = Vector3.one, leuler;
		Quaternion lrot = Quaternion.identity;

		internal void CopyFrom(Transform t) { lpos = t.lpos; lscale = t.lscale; leuler = t.leuler; lrot = t.lrot; parentField = t.parentField; }

		public Transform parent { get { return parentField; } set { SetParent(value, true); } }
		public void SetParent(Transform p) { SetParent(p, true); }
		public void SetParent(Transform p, bool worldPositionStays)
		{
			Vector3 wp = position; Quaternion wr = rotation;
			bool was = gameObject.activeInHierarchy;
			if (parentField != null) parentField.children.Remove(this);
			parentField = p;
			if (p != null) p.children.Add(this);
			if (worldPositionStays) { position = wp; rotation = wr; }
			if (was != gameObject.activeInHierarchy) Engine.ActivationChanged(gameObject, !was);
		}
		public Transform root { get { Transform t = this; while (t.parentField != null) t = t.parentField; return t; } }
		public IEnumerator GetEnumerator() { return children.ToList().GetEnumerator(); }
		public Transform Find(string n)
		{
			Transform t = this;
			foreach (string part in n.Split('/')) { t = t.children.FirstOrDefault(c => c.gameObject.name == part); if (t == null) return null; }
			return t;
		}

		public Vector3 localPosition { get { return lpos; } set { lpos = value; } }
		public Vector3 localScale { get { return lscale; } set { lscale = value; } }
		public Quaternion localRotation { get { return lrot; } set { lrot = value; leuler = value.eulerAngles; } }
		public Vector3 localEulerAngles { get { return leuler; } set { leuler = new Vector3(Mathf.Repeat(value.x, 360f), Mathf.Repeat(value.y, 360f), Mathf.Repeat(value.z, 360f)); lrot = Quaternion.Euler(value); } }
		public Vector3 lossyScale { get { return parentField == null ? lscale : Vector3.Scale(parentField.lossyScale, lscale); } }

		public Vector3 position
		{
			get { return parentField == null ? lpos : parentField.TransformPoint(lpos); }
			set { lpos = parentField == null ? value : parentField.InverseTransformPoint(value); }
		}
		public Quaternion rotation
		{
			get { return parentField == null ? lrot : parentField.rotation * lrot; }
			set { localRotation = parentField == null ? value : Quaternion.Inverse(parentField.rotation) * value; }
		}
		public Vector3 eulerAngles
		{
			get { return parentField == null || parentField.rotation == Quaternion.identity ? leuler : rotation.eulerAngles; }
			set { if (parentField == null || parentField.rotation == Quaternion.identity) localEulerAngles = value; else rotation = Quaternion.Euler(value); }
		}
		public Vector3 TransformPoint(Vector3 p) { return position + rotation * Vector3.Scale(lossyScale, p); }
		public Vector3 InverseTransformPoint(Vector3 p)
		{
			Vector3 v = Quaternion.Inverse(rotation) * (p - position), s = lossyScale;
			return new Vector3(s.x == 0 ? 0 : v.x / s.x, s.y == 0 ? 0 : v.y / s.y, s.z == 0 ? 0 : v.z / s.z);
		}
		public Vector3 forward { get { return rotation * Vector3.forward; } }
		public Vector3 right { get { return rotation * Vector3.right; } }
		public Vector3 up { get { return rotation * Vector3.up; } }

		public void Translate(Vector3 d) { position += rotation * d; }
		public void Translate(float x, float y, float z) { Translate(new Vector3(x, y, z)); }
		public void LookAt(Transform t) { LookAt(t.position); }
		public void LookAt(Vector3 p) { Vector3 d = p - position; if (d != Vector3.zero) rotation = Quaternion.LookRotation(d); }
	}


	public class RectTransform : Transform
	{
		/// <summary>
		/// Here anchoredPosition is only the x and y of localPosition, with no anchors or pivot.
		/// Unity measures it from the anchor reference point, so the two differ unless the anchors
		/// sit at the parent's centre with a centred pivot.
		/// </summary>
		public Vector2 anchoredPosition { get { return localPosition; } set { localPosition = new Vector3(value.x, value.y, localPosition.z); } }
		public Vector2 sizeDelta;
	}
}
