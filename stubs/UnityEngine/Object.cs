// Stands in for the Unity engine: Object, GameObject, Component, Transform, Behaviour, MonoBehaviour, coroutines.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine {
	public class Object {
		internal bool destroyed;
		string objName = "";
		public virtual string name { get { return objName; } set { objName = value; } }

		// A destroyed object equals null, as in Unity.
		static bool Dead(Object o) { return (object)o == null || o.destroyed; }
		public static bool operator ==(Object a, Object b) { return Dead(a) || Dead(b) ? Dead(a) && Dead(b) : ReferenceEquals(a, b); }
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return !Dead(o); }
		/// <summary>
		/// Compares references only, so a destroyed object's Equals(null) is false here, while
		/// Unity's Equals works like == and gives true.
		/// </summary>
		public override bool Equals(object o) { return ReferenceEquals(this, o); }
		public override int GetHashCode() { return base.GetHashCode(); }
		public override string ToString() { return name + " (" + GetType().Name + ")"; }
		internal Object Copy() { Object o = (Object)MemberwiseClone(); o.name = name + "(Clone)"; return o; }

		public static void Destroy(Object obj) { Destroy(obj, 0); }
		public static void Destroy(Object obj, float t) { if (obj) Engine.destroyQueue.Add(new KeyValuePair<Object, float>(obj, Time.time + t)); }
		public static void DontDestroyOnLoad(Object obj) {
			GameObject g = obj as GameObject ?? (obj is Component ? ((Component)obj).gameObject : null);
			if (g) g.transform.root.gameObject.keep = true;
		}
		public static Object Instantiate(Object original) { return Engine.Clone(original, null, null); }
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) { return Engine.Clone(original, position, rotation); }
		public static T FindObjectOfType<T>() where T : Object { T[] all = FindObjectsOfType<T>(); return all.Length > 0 ? all[0] : null; }
		public static T[] FindObjectsOfType<T>() where T : Object { return Array.ConvertAll(FindObjectsOfType(typeof(T)), o => (T)o); }
		public static Object[] FindObjectsOfType(Type type) {
			List<Object> found = new List<Object>();
			foreach (GameObject g in Engine.Live()) {
				if (type.IsInstanceOfType(g)) found.Add(g);
				foreach (Component c in g.comps)
					if (type.IsInstanceOfType(c)) found.Add(c);
			}
			return found.ToArray();
		}
	}

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public sealed class GameObject : Object {
		internal List<Component> comps = new List<Component>();
		internal bool activeSelfValue = true, asset, keep;
		/// <summary>
		/// Any string is accepted here, unlike Unity, which throws when the tag is not defined.
		/// </summary>
		public string tag = "Untagged";

		public GameObject() : this("New Game Object") { }
		public GameObject(string name) {
			this.name = name;
			comps.Add(new Transform { go = this });
			Engine.objects.Add(this);
		}
		public Transform transform { get { return (Transform)comps[0]; } }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return activeSelfValue; } }
		public bool activeInHierarchy { get { return activeSelfValue && (transform.parentValue == null || transform.parentValue.gameObject.activeInHierarchy); } }
		public bool active { get { return activeInHierarchy; } set { SetActive(value); } }
		public void SetActive(bool value) {
			if (activeSelfValue == value) return;
			activeSelfValue = value;
			Engine.RefreshTree(this);
		}

		public T GetComponent<T>() where T : class { foreach (Component c in comps) if (c is T) return c as T; return null; }
		public T GetComponentInChildren<T>() where T : class { T[] all = GetComponentsInChildren<T>(); return all.Length > 0 ? all[0] : null; }
		// Active objects only, as Unity's default.
		public T[] GetComponentsInChildren<T>() where T : class {
			List<T> found = new List<T>();
			Collect(this, found);
			return found.ToArray();
		}
		static void Collect<T>(GameObject g, List<T> found) where T : class {
			if (!g.activeInHierarchy) return;
			foreach (Component c in g.comps) if (c is T) found.Add(c as T);
			foreach (Transform t in g.transform.children) Collect(t.gameObject, found);
		}
		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(Type type) {
			Component c = (Component)Activator.CreateInstance(type, true);
			c.go = this;
			comps.Add(c);
			Engine.Refresh(c);
			return c;
		}

		// Sent to every script of an active object, private methods too, disabled scripts too.
		public void SendMessage(string methodName) { SendMessage(methodName, null, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }
		public void SendMessage(string methodName, object value, SendMessageOptions options) {
			bool got = false;
			if (activeInHierarchy)
				foreach (Component c in comps.ToArray())
					if (c is MonoBehaviour && Engine.Call((MonoBehaviour)c, methodName, value)) got = true;
			if (!got && options == SendMessageOptions.RequireReceiver) Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}

		/// <summary>
		/// Compares the whole string with each name, so "A/B" finds only an object named exactly
		/// that, unlike Unity, which reads slashes as a path through the hierarchy.
		/// </summary>
		public static GameObject Find(string name) {
			foreach (GameObject g in Engine.Live()) if (g.name == name) return g;
			return null;
		}
		public static GameObject FindWithTag(string tag) { GameObject[] all = FindGameObjectsWithTag(tag); return all.Length > 0 ? all[0] : null; }
		/// <summary>
		/// A tag that is not defined gives an empty array in this stub, unlike Unity, which throws.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag(string tag) { return Engine.Live().FindAll(g => g.tag == tag).ToArray(); }

		// Unity 4 shortcuts.
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Rigidbody2D rigidbody2D { get { return GetComponent<Rigidbody2D>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
	}

	public class Component : Object {
		internal GameObject go;
		internal bool awoken, started;
		public GameObject gameObject { get { return go; } }
		public Transform transform { get { return go.transform; } }
		public override string name { get { return go.name; } set { go.name = value; } }
		public string tag { get { return go.tag; } set { go.tag = value; } }
		public bool active { get { return go.active; } set { go.active = value; } }
		public T GetComponent<T>() where T : class { return go.GetComponent<T>(); }
		public T GetComponentInChildren<T>() where T : class { return go.GetComponentInChildren<T>(); }
		public T[] GetComponentsInChildren<T>() where T : class { return go.GetComponentsInChildren<T>(); }
		public Renderer renderer { get { return go.renderer; } }
		public Rigidbody2D rigidbody2D { get { return go.rigidbody2D; } }
		public Camera camera { get { return go.camera; } }
		public AudioSource audio { get { return go.audio; } }
	}

	// Position goes through the parent (its rotation and scale are ignored); rotation is kept as Euler angles.
	public class Transform : Component {
		internal Vector3 local, euler;
		internal Transform parentValue;
		internal List<Transform> children = new List<Transform>();
		public Vector3 localScale = Vector3.one;

		public Vector3 localPosition { get { return local; } set { local = value; } }
		public Vector3 position {
			get { return parentValue == null ? local : parentValue.position + local; }
			set { local = parentValue == null ? value : value - parentValue.position; }
		}
		/// <summary>
		/// Keeps the angles as given, each wrapped to 0..360, unlike Unity, which reads them back
		/// from the stored quaternion: setting (180, 0, 0) reads (180, 0, 0) here but (0, 180, 180)
		/// in Unity.
		/// </summary>
		public Vector3 eulerAngles { get { return euler; } set { euler = new Vector3(Wrap(value.x), Wrap(value.y), Wrap(value.z)); } }
		public Vector3 localEulerAngles { get { return eulerAngles; } set { eulerAngles = value; } }
		public Quaternion rotation { get { return Quaternion.Euler(euler); } set { euler = value.eulerAngles; } }
		static float Wrap(float d) { d %= 360; return d < 0 ? d + 360 : d; }
		internal Vector3 lossyScale {
			get {
				Vector3 s = parentValue == null ? Vector3.one : parentValue.lossyScale;
				return new Vector3(s.x * localScale.x, s.y * localScale.y, s.z * localScale.z);
			}
		}

		// Unity 4: setting the parent keeps the world position.
		public Transform parent {
			get { return parentValue; }
			set {
				if (value == parentValue) return;
				Vector3 world = position;
				bool was = gameObject.activeInHierarchy;
				if (parentValue != null) parentValue.children.Remove(this);
				parentValue = value;
				if (value != null) value.children.Add(this);
				position = world;
				if (was != gameObject.activeInHierarchy) Engine.RefreshTree(gameObject);
			}
		}
		internal Transform root { get { return parentValue == null ? this : parentValue.root; } }
		public int childCount { get { return children.Count; } }
		public Transform GetChild(int index) { return children[index]; }
		public void Translate(Vector3 v) { position += rotation * v; }
		/// <summary>
		/// Adds the angles component by component, unlike Unity, which multiplies the current
		/// rotation by Quaternion.Euler(e); the results differ once the object is already turned
		/// about another axis.
		/// </summary>
		public void Rotate(Vector3 e) { eulerAngles = euler + e; }
		public void LookAt(Transform target) { LookAt(target.position); }
		// Turns the forward axis (+z) at the point; no roll.
		public void LookAt(Vector3 point) {
			Vector3 d = point - position;
			if (d == Vector3.zero) return;
			eulerAngles = new Vector3(-Mathf.Atan2(d.y, Mathf.Sqrt(d.x * d.x + d.z * d.z)) * Mathf.Rad2Deg, Mathf.Atan2(d.x, d.z) * Mathf.Rad2Deg, 0);
		}
	}

	public class Behaviour : Component {
		internal bool enabledValue = true, on;
		// Toggling calls OnEnable / OnDisable; a disabled behaviour gets no Start, Update, LateUpdate, OnGUI.
		public bool enabled { get { return enabledValue; } set { if (enabledValue == value) return; enabledValue = value; Engine.Refresh(this); } }
	}

	public class MonoBehaviour : Behaviour {
		public bool useGUILayout = true;

		// The first step runs at once, as in Unity.
		public Coroutine StartCoroutine(IEnumerator routine) {
			Coroutine c = new Coroutine { owner = this };
			c.stack.Push(routine);
			Engine.routines.Add(c);
			c.Run();
			return c;
		}

		public void Invoke(string methodName, float time) { Engine.invokes.Add(new Engine.Invocation { owner = this, method = methodName, due = Time.time + time }); }
	}

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class ExecuteInEditMode : Attribute { }

	public class YieldInstruction { }

	public sealed class WaitForSeconds : YieldInstruction {
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	// A running coroutine: a stack of enumerators (nested ones run inside it) and what it waits for.
	public sealed class Coroutine : YieldInstruction {
		internal MonoBehaviour owner;
		internal Stack<IEnumerator> stack = new Stack<IEnumerator>();
		internal bool done;
		internal object wait;
		internal float resumeAt;
		internal int frame;
		internal Coroutine waiter;

		internal bool Ready {
			get {
				if (wait is WaitForSeconds) return Time.time + 1e-4f >= resumeAt;
				if (wait is WWW) return ((WWW)wait).isDone;
				return !(wait is Coroutine) && frame != Time.frameCount;
			}
		}
		internal void Stop() { done = true; stack.Clear(); }
		internal void Run() {
			frame = Time.frameCount;
			wait = null;
			while (!done) {
				IEnumerator e = stack.Peek();
				bool more;
				try { more = e.MoveNext(); }
				catch (Exception x) { Engine.LogException(x); more = false; stack.Clear(); }
				if (!more) {
					if (stack.Count > 0) stack.Pop();
					if (stack.Count > 0) continue;
					done = true;
					if (waiter != null && !waiter.done && waiter.owner) waiter.Run();
					return;
				}
				object y = e.Current;
				if (y is IEnumerator) { stack.Push((IEnumerator)y); continue; }
				Coroutine c = y as Coroutine;
				if (c != null) {
					if (c.done) continue;
					c.waiter = this;
				}
				wait = y;
				if (y is WaitForSeconds) resumeAt = Time.time + ((WaitForSeconds)y).seconds;
				return;
			}
		}
	}
}
