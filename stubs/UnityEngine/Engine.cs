// Stands in for the Unity engine: the host API (Engine: scenes, frames, prefabs, input, contacts, show) and the frame loop.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text;

namespace UnityEngine {
	public static class Engine {
		public static string ResourcesFolder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Resources");
		static string persistent;
		// Setting it (re)reads the PlayerPrefs saved there.
		public static string PersistentDataPath {
			get { if (persistent == null) PersistentDataPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "PersistentData"); return persistent; }
			set { persistent = value; Directory.CreateDirectory(value); PlayerPrefs.Read(); }
		}
		public static Action<string> SceneBuilder;
		public static bool QuitRequested;

		internal class Invocation { public MonoBehaviour owner; public string method; public float due; }
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<KeyValuePair<Object, float>> destroyQueue = new List<KeyValuePair<Object, float>>();
		internal static List<Coroutine> routines = new List<Coroutine>();
		internal static List<Invocation> invokes = new List<Invocation>();
		internal static Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();
		internal static List<string> gui = new List<string>();
		internal static string pendingLevel;
		static List<GameObject[]> contacts = new List<GameObject[]>();
		static Queue<KeyValuePair<bool, Vector3>> pointer = new Queue<KeyValuePair<bool, Vector3>>();
		static int building;
		static List<Component> pending = new List<Component>();
		static Dictionary<KeyValuePair<Type, string>, MethodInfo> methods = new Dictionary<KeyValuePair<Type, string>, MethodInfo>();

		// Awake/OnEnable of everything created inside build wait until it returns, then run in creation order.
		public static void Build(Action build) {
			building++;
			try { build(); }
			finally { building--; }
			if (building > 0) return;
			List<Component> list = pending;
			pending = new List<Component>();
			foreach (Component c in list) Refresh(c);
		}

		public static void RegisterPrefab(string path, GameObject prefab) {
			List<GameObject> tree = new List<GameObject>();
			Tree(prefab, tree);
			foreach (GameObject g in tree) { g.asset = true; objects.Remove(g); }
			prefabs[path] = prefab;
		}

		public static void LoadLevelNow(string name) {
			foreach (GameObject g in objects.ToArray())
				if (!g.destroyed && g.transform.parentValue == null && !g.keep) DestroyNow(g);
			Application.loadedLevelName = name;
			Build(() => { if (SceneBuilder != null) SceneBuilder(name); });
		}

		public static void Run(int frames) { for (int i = 0; i < frames; i++) Step(); }

		public static void Step() {
			Time.frameCount++;
			Time.now += Time.deltaTime;
			Time.real += 1.0 / 60;
			Input.down = Input.up = false;
			if (pointer.Count > 0) {
				KeyValuePair<bool, Vector3> p = pointer.Dequeue();
				Input.down = p.Key && !Input.held;
				Input.up = !p.Key && Input.held;
				Input.held = p.Key;
				Input.pos = p.Value;
			}
			gui.Clear();
			// Every pending Start before any Update; objects made in Start get theirs in the next pass.
			for (int pass = 0; pass < 10; pass++) {
				bool any = false;
				foreach (MonoBehaviour m in Scripts())
					if (m.on && !m.started && !m.destroyed) { m.started = any = true; Call(m, "Start", null); }
				if (!any) break;
			}
			foreach (GameObject g in Live()) {
				Rigidbody2D r = g.rigidbody2D;
				if (r != null) g.transform.position += (Vector3)(r.velocity * Time.deltaTime);
			}
			contacts.RemoveAll(p => !p[0] || !p[1]);
			foreach (GameObject[] p in contacts.ToArray())
				if (p[0].activeInHierarchy && p[1].activeInHierarchy) { Touch(p[0], p[1], "Stay"); Touch(p[1], p[0], "Stay"); }
			// No FixedUpdate is ever sent; Unity calls it on its fixed timestep before Update.
			Send("Update");
			foreach (Coroutine c in routines.ToArray()) {
				if (c.done) continue;
				if (!c.owner || !c.owner.gameObject.activeInHierarchy) c.Stop();
				else if (c.Ready) c.Run();
			}
			routines.RemoveAll(c => c.done);
			foreach (Invocation i in invokes.ToArray())
				if (i.due <= Time.time + 1e-4f && invokes.Remove(i) && i.owner) Call(i.owner, i.method, null);
			Send("LateUpdate");
			Send("OnRenderObject");
			// Sent once a frame; Unity calls OnGUI once for each GUI event, so several times a
			// frame.
			Send("OnGUI");
			for (int n = 0; n < 10 && destroyQueue.Count > 0; n++) {
				List<KeyValuePair<Object, float>> due = destroyQueue.FindAll(p => p.Value <= Time.time + 1e-4f);
				if (due.Count == 0) break;
				destroyQueue.RemoveAll(p => p.Value <= Time.time + 1e-4f);
				foreach (KeyValuePair<Object, float> p in due) DestroyNow(p.Key);
			}
			if (pendingLevel != null) {
				string level = pendingLevel;
				pendingLevel = null;
				LoadLevelNow(level);
			}
		}

		public static void SetPointer(bool held, Vector3 screenPosition) { pointer.Enqueue(new KeyValuePair<bool, Vector3>(held, screenPosition)); }

		/// <summary>
		/// Contacts exist only through these calls: colliders that overlap report nothing by
		/// themselves, unlike Unity, whose physics step finds them.
		/// </summary>
		public static void Contact(GameObject a, GameObject b, bool begin) {
			if (begin) contacts.Add(new[] { a, b });
			else contacts.RemoveAll(p => (p[0] == a && p[1] == b) || (p[0] == b && p[1] == a));
			string phase = begin ? "Enter" : "Exit";
			Touch(a, b, phase);
			Touch(b, a, phase);
		}
		static void Touch(GameObject a, GameObject b, string phase) {
			if (!a || !b) return;
			Collider2D col = b.GetComponent<Collider2D>();
			// Both the trigger and the collision message go to every contact whatever isTrigger
			// says, where Unity sends one kind or the other; OnCollisionStay2D is never sent here,
			// though Unity sends it.
			a.SendMessage("OnTrigger" + phase + "2D", col, SendMessageOptions.DontRequireReceiver);
			if (phase != "Stay") a.SendMessage("OnCollision" + phase + "2D", new Collision2D(b, col), SendMessageOptions.DontRequireReceiver);
		}

		public static Vector3 WorldToScreen(Vector3 world) {
			Camera cam = Camera.main;
			return cam != null ? cam.WorldToScreenPoint(world) : new Camera().Project(Vector3.zero, world);
		}

		// One line an active object (scale where not 1), children indented under their parent; then one line a GUI draw of this frame.
		public static string Show() {
			StringBuilder sb = new StringBuilder();
			foreach (GameObject g in objects)
				if (g.transform.parentValue == null) ShowTree(g, "", sb);
			foreach (string line in gui) sb.Append(line).Append('\n');
			return sb.ToString();
		}
		static void ShowTree(GameObject g, string indent, StringBuilder sb) {
			if (g.destroyed || !g.activeSelf) return;
			Vector3 p = g.transform.position;
			sb.Append(indent).Append(g.name).Append(string.Format(CultureInfo.InvariantCulture, " ({0:0.##}, {1:0.##}, {2:0.##})", p.x, p.y, p.z));
			Vector3 s = g.transform.localScale;
			if (s != Vector3.one) sb.Append(string.Format(CultureInfo.InvariantCulture, " scale=({0:0.##}, {1:0.##}, {2:0.##})", s.x, s.y, s.z));
			SpriteRenderer sr = g.GetComponent<SpriteRenderer>();
			if (sr != null && sr.sprite != null) sb.Append(" sprite=").Append(sr.sprite.name);
			TextMesh tm = g.GetComponent<TextMesh>();
			if (tm != null) sb.Append(" text=\"").Append(Escape(tm.text)).Append('"');
			Animator an = g.GetComponent<Animator>();
			if (an != null) foreach (KeyValuePair<string, int> kv in an.ints) sb.Append(' ').Append(kv.Key).Append('=').Append(kv.Value);
			Renderer r = g.renderer;
			if (r != null && !r.enabled) sb.Append(" hidden");
			sb.Append('\n');
			foreach (Transform t in g.transform.children) ShowTree(t.gameObject, indent + "  ", sb);
		}
		internal static string Escape(string s) { return s == null ? "" : s.Replace("\r", "").Replace("\n", "\\n"); }

		public static void Reset() {
			foreach (GameObject g in objects.ToArray())
				if (!g.destroyed && g.transform.parentValue == null) DestroyNow(g);
			objects.Clear(); prefabs.Clear(); destroyQueue.Clear(); routines.Clear(); invokes.Clear();
			contacts.Clear(); pointer.Clear(); gui.Clear(); pending.Clear(); Resources.texts.Clear();
			pendingLevel = null;
			building = 0;
			Input.held = Input.down = Input.up = false;
			Input.pos = Vector3.zero;
			Time.now = Time.real = 0;
			Time.frameCount = 0;
			Application.loadedLevelName = "";
			QuitRequested = false;
		}

		// --- inside the engine ---

		internal static List<GameObject> Live() { return objects.FindAll(g => !g.destroyed && g.activeInHierarchy); }
		static List<MonoBehaviour> Scripts() {
			List<MonoBehaviour> all = new List<MonoBehaviour>();
			foreach (GameObject g in Live()) foreach (Component c in g.comps) if (c is MonoBehaviour) all.Add((MonoBehaviour)c);
			return all;
		}
		static void Send(string message) {
			foreach (MonoBehaviour m in Scripts()) if (m.on && m.started && !m.destroyed) Call(m, message, null);
		}
		static void Tree(GameObject g, List<GameObject> all) {
			all.Add(g);
			foreach (Transform t in g.transform.children) Tree(t.gameObject, all);
		}

		// Brings a component's Awake / OnEnable / OnDisable up to date with its object's state.
		internal static void Refresh(Component c) {
			GameObject g = c.go;
			bool live = !c.destroyed && !g.asset && g.activeInHierarchy;
			MonoBehaviour m = c as MonoBehaviour;
			if (live && !c.awoken) {
				if (m != null && building > 0) { if (!pending.Contains(c)) pending.Add(c); return; }
				c.awoken = true;
				if (m != null) Call(m, "Awake", null);
				live = !c.destroyed && !g.asset && g.activeInHierarchy;
			}
			if (m != null && !live) StopRoutines(m);
			Behaviour b = c as Behaviour;
			if (b == null) return;
			bool on = live && c.awoken && b.enabledValue;
			if (on == b.on) return;
			b.on = on;
			if (m != null) Call(m, on ? "OnEnable" : "OnDisable", null);
		}
		internal static void RefreshTree(GameObject g) {
			foreach (Component c in g.comps.ToArray()) Refresh(c);
			foreach (Transform t in g.transform.children.ToArray()) RefreshTree(t.gameObject);
		}
		static void StopRoutines(MonoBehaviour m) { foreach (Coroutine r in routines) if (r.owner == m) r.Stop(); }

		// A GameObject with its children, or one component: OnDisable and OnDestroy, then gone.
		internal static void DestroyNow(Object o) {
			if (!o) return;
			GameObject g = o as GameObject;
			Component c = o as Component;
			if (g != null) {
				List<GameObject> tree = new List<GameObject>();
				Tree(g, tree);
				foreach (GameObject x in tree) foreach (Component k in x.comps.ToArray()) Unload(k);
				foreach (GameObject x in tree) { x.destroyed = true; foreach (Component k in x.comps) k.destroyed = true; }
				Transform parent = g.transform.parentValue;
				if (parent != null) parent.children.Remove(g.transform);
				objects.RemoveAll(x => x.destroyed);
			} else if (c != null) {
				if (c is Transform) return;
				Unload(c);
				c.destroyed = true;
				c.go.comps.Remove(c);
			} else o.destroyed = true;
		}
		static void Unload(Component c) {
			MonoBehaviour m = c as MonoBehaviour;
			if (m == null) return;
			StopRoutines(m);
			invokes.RemoveAll(i => i.owner == m);
			if (m.on) { m.on = false; Call(m, "OnDisable", null); }
			if (m.awoken) Call(m, "OnDestroy", null);
		}

		// Instantiate: the hierarchy with its components; fields copied, references inside the hierarchy pointed at the copy.
		internal static Object Clone(Object original, Vector3? pos, Quaternion? rot) {
			if (!original) throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject src = original as GameObject ?? (original is Component ? ((Component)original).go : null);
			if (src == null) return original.Copy();
			Dictionary<object, object> map = new Dictionary<object, object>();
			List<Component[]> pairs = new List<Component[]>();
			GameObject root = null;
			Build(() => {
				root = CloneTree(src, null, map, pairs);
				foreach (Component[] p in pairs) CopyFields(p[0], p[1], map);
				root.name = src.name + "(Clone)";
				root.transform.position = pos ?? src.transform.position;
				if (rot != null) root.transform.rotation = rot.Value;
				RefreshTree(root);
			});
			return original is GameObject ? root : (Object)map[original];
		}
		static GameObject CloneTree(GameObject s, Transform parent, Dictionary<object, object> map, List<Component[]> pairs) {
			GameObject g = new GameObject(s.name) { tag = s.tag, activeSelfValue = s.activeSelfValue };
			Transform t = g.transform, st = s.transform;
			map[s] = g;
			map[st] = t;
			t.local = st.local;
			t.euler = st.euler;
			t.localScale = st.localScale;
			if (parent != null) { t.parentValue = parent; parent.children.Add(t); }
			foreach (Component c in s.comps) {
				if (c is Transform) continue;
				Component d = (Component)Activator.CreateInstance(c.GetType(), true);
				d.go = g;
				g.comps.Add(d);
				map[c] = d;
				pairs.Add(new[] { c, d });
			}
			foreach (Transform k in st.children) CloneTree(k.gameObject, t, map, pairs);
			return g;
		}
		static void CopyFields(Component s, Component d, Dictionary<object, object> map) {
			// Every instance field declared below MonoBehaviour is copied, private and
			// non-serialized ones too, except delegates; Unity's Instantiate copies only
			// serialized fields, so the others start at their initial values there.
			for (Type t = s.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (!typeof(Delegate).IsAssignableFrom(f.FieldType)) f.SetValue(d, Remap(f.GetValue(s), map));
			if (s is Behaviour) ((Behaviour)d).enabledValue = ((Behaviour)s).enabledValue;
			if (d is Renderer) ((Renderer)d).OwnMaterials();
		}
		static object Remap(object v, Dictionary<object, object> map) {
			if (v == null) return null;
			object r;
			if (map.TryGetValue(v, out r)) return r;
			Array a = v as Array;
			if (a != null) {
				a = (Array)a.Clone();
				if (!a.GetType().GetElementType().IsValueType) for (int i = 0; i < a.Length; i++) a.SetValue(Remap(a.GetValue(i), map), i);
				return a;
			}
			Type t = v.GetType();
			if (t.IsGenericType && (t.GetGenericTypeDefinition() == typeof(List<>) || t.GetGenericTypeDefinition() == typeof(Dictionary<,>))) {
				object copy = Activator.CreateInstance(t, v);
				IList list = copy as IList;
				if (list != null) for (int i = 0; i < list.Count; i++) list[i] = Remap(list[i], map);
				return copy;
			}
			return v;
		}

		// Calls a script's method by name, private too; a message that returns IEnumerator runs as a coroutine.
		internal static bool Call(MonoBehaviour m, string name, object arg) {
			if (Method(m.GetType(), name) == null) return false;
			IEnumerator e = Invoke(m, name, arg) as IEnumerator;
			if (e != null) m.StartCoroutine(e);
			return true;
		}
		internal static object Invoke(MonoBehaviour m, string name, object arg) {
			MethodInfo mi = Method(m.GetType(), name);
			if (mi == null) return null;
			ParameterInfo[] ps = mi.GetParameters();
			object[] args = ps.Length == 0 ? null : new[] { arg ?? (ps[0].ParameterType.IsValueType ? Activator.CreateInstance(ps[0].ParameterType) : null) };
			try { return mi.Invoke(m, args); }
			catch (TargetInvocationException x) { LogException(x.InnerException); }
			catch (ArgumentException x) { LogException(x); }
			return null;
		}
		static MethodInfo Method(Type type, string name) {
			KeyValuePair<Type, string> key = new KeyValuePair<Type, string>(type, name);
			MethodInfo mi;
			if (methods.TryGetValue(key, out mi)) return mi;
			for (Type t = type; mi == null && t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (MethodInfo x in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (x.Name == name && x.GetParameters().Length <= 1) { mi = x; break; }
			return methods[key] = mi;
		}
		// As Unity, an exception in a script is logged and the frame goes on; the full trace goes to stderr.
		internal static void LogException(Exception x) {
			Console.Out.WriteLine(x.GetType().Name + ": " + x.Message);
			Console.Error.WriteLine(x);
		}
	}

	public static class Time {
		internal static double now, real;
		public static float time { get { return (float)now; } }
		/// <summary>
		/// Advances by one sixtieth per Step, not by the wall clock as Unity's does, so waiting on
		/// it takes frames, not seconds.
		/// </summary>
		public static float realtimeSinceStartup { get { return (float)real; } }
		/// <summary>
		/// Fixed at one sixtieth of a second for every frame; Unity's deltaTime is the measured
		/// time of the last frame, so it varies.
		/// </summary>
		public static readonly float deltaTime = 1 / 60f;
		/// <summary>
		/// Internal here, so scripts cannot read it; Unity's Time.frameCount is public.
		/// </summary>
		internal static int frameCount;
	}

	public static class Input {
		internal static bool held, down, up;
		internal static Vector3 pos;
		public static Vector3 mousePosition { get { return pos; } }
		/// <summary>
		/// Only button 0 is tracked; buttons 1 and 2 always read false, where Unity reports the
		/// right and middle buttons.
		/// </summary>
		public static bool GetMouseButton(int button) { return button == 0 && held; }
		public static bool GetMouseButtonDown(int button) { return button == 0 && down; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && up; }
	}

	public static class Application {
		public static string persistentDataPath { get { return Engine.PersistentDataPath; } }
		public static bool isPlaying { get { return true; } }
		public static string loadedLevelName { get; internal set; } = "";
		/// <summary>
		/// A plain field that nothing here reads; in Unity it caps the frame rate.
		/// </summary>
		public static int targetFrameRate = -1;
		// Deferred to the end of the frame, as in Unity.
		public static void LoadLevel(string name) { Engine.pendingLevel = name; }
		/// <summary>
		/// Only prints the address; Unity opens it in the browser.
		/// </summary>
		public static void OpenURL(string url) { Console.Out.WriteLine("OpenURL: " + url); }
		/// <summary>
		/// Only prints and sets QuitRequested; Unity closes the player and saves PlayerPrefs on
		/// quit, which nothing here does.
		/// </summary>
		public static void Quit() { Console.Out.WriteLine("Application.Quit"); Engine.QuitRequested = true; }
	}

	public static class Resources {
		internal static Dictionary<string, TextAsset> texts = new Dictionary<string, TextAsset>();
		// A registered prefab, else a text file "<ResourcesFolder>/<path>.<ext>", else null (there is no art).
		public static Object Load(string path) {
			GameObject prefab;
			if (Engine.prefabs.TryGetValue(path, out prefab)) return prefab;
			TextAsset t;
			if (texts.TryGetValue(path, out t)) return t;
			string dir = Path.Combine(Engine.ResourcesFolder, Path.GetDirectoryName(path)), file = Path.GetFileName(path);
			if (!Directory.Exists(dir)) return null;
			foreach (string f in Directory.GetFiles(dir))
				if (Path.GetFileNameWithoutExtension(f) == file && !f.EndsWith(".meta"))
					return texts[path] = new TextAsset { name = file, data = File.ReadAllBytes(f) };
			return null;
		}
		public static T Load<T>(string path) where T : Object { return Load(path) as T; }
		public static Object Load(string path, Type type) { Object o = Load(path); return type.IsInstanceOfType(o) ? o : null; }
	}

	// Kept in memory; Save writes "playerprefs.txt" (lines: i or s, key, value; tab-separated, escaped) in the persistent folder.
	public static class PlayerPrefs {
		static Dictionary<string, object> prefs = new Dictionary<string, object>();
		public static int GetInt(string key, int defaultValue = 0) { object v; return prefs.TryGetValue(key, out v) && v is int ? (int)v : defaultValue; }
		public static string GetString(string key, string defaultValue = "") { object v; return prefs.TryGetValue(key, out v) && v is string ? (string)v : defaultValue; }
		public static void SetInt(string key, int value) { prefs[key] = value; }
		public static void SetString(string key, string value) { prefs[key] = value ?? ""; }
		public static bool HasKey(string key) { return prefs.ContainsKey(key); }
		static string FilePath { get { return Path.Combine(Application.persistentDataPath, "playerprefs.txt"); } }
		public static void Save() {
			StringBuilder sb = new StringBuilder();
			foreach (KeyValuePair<string, object> kv in prefs) {
				sb.Append(kv.Value is int ? "i" : "s").Append('\t').Append(Esc(kv.Key)).Append('\t').Append(Esc(kv.Value.ToString())).Append('\n');
			}
			File.WriteAllText(FilePath, sb.ToString());
		}
		internal static void Read() {
			prefs.Clear();
			if (!File.Exists(FilePath)) return;
			foreach (string line in File.ReadAllLines(FilePath)) {
				string[] p = line.Split('\t');
				if (p.Length != 3) continue;
				string key = Unesc(p[1]), value = Unesc(p[2]);
				if (p[0] == "i") prefs[key] = int.Parse(value, CultureInfo.InvariantCulture);
				else prefs[key] = value;
			}
		}
		static string Esc(string s) { return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r"); }
		static string Unesc(string s) {
			StringBuilder sb = new StringBuilder();
			for (int i = 0; i < s.Length; i++) {
				char c = s[i];
				if (c == '\\' && i + 1 < s.Length) { c = s[++i]; c = c == 't' ? '\t' : c == 'n' ? '\n' : c == 'r' ? '\r' : c; }
				sb.Append(c);
			}
			return sb.ToString();
		}
	}

	public static class Screen {
		/// <summary>
		/// Always 640 by 960; Unity reports the size of the actual screen or window.
		/// </summary>
		public static int width { get { return 640; } }
		public static int height { get { return 960; } }
	}

	public static class SystemInfo {
		// Stable on one machine: a hash of its name and the user's.
		public static string deviceUniqueIdentifier {
			get {
				byte[] h = System.Security.Cryptography.SHA1.Create().ComputeHash(Encoding.UTF8.GetBytes(Environment.MachineName + "/" + Environment.UserName));
				return BitConverter.ToString(h).Replace("-", "").ToLowerInvariant();
			}
		}
		public static string operatingSystem { get { return Environment.OSVersion.ToString(); } }
	}

	public static class Debug {
		static void Write(object message) { Console.Out.WriteLine(message == null ? "Null" : message.ToString()); }
		public static void Log(object message) { Write(message); }
		/// <summary>
		/// Goes to standard output like Log, with no mark of an error; Unity logs it as an error.
		/// </summary>
		public static void LogError(object message) { Write(message); }
	}

	// Records what would be drawn this frame, for Engine.Show.
	public static class GUI {
		public static Color color = Color.white;
		static void Record(string kind, Rect r, string what) { Engine.gui.Add("GUI." + kind + " " + r + " " + what + (color == Color.white ? "" : " color=" + color)); }
		public static void Label(Rect position, string text) { Record("Label", position, "\"" + Engine.Escape(text) + "\""); }
		public static void Box(Rect position, string text) { Record("Box", position, "\"" + Engine.Escape(text) + "\""); }
		public static void DrawTexture(Rect position, Texture image) { Record("DrawTexture", position, image == null ? "none" : image.width + "x" + image.height); }
	}
}
