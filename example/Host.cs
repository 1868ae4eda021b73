// The host: does Unity's part for the game's scripts. It registers the prefabs, builds the scenes
// they load, runs frames and turns typed lines into touches and contacts (see Command).
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using UnityEngine;

public static class Program {
	public static void Main () {
		string data = Environment.GetEnvironmentVariable("GAME_DATA");
		Host.Start(string.IsNullOrEmpty(data) ? "run/data" : data);
		string line;
		while (!Engine.QuitRequested && (line = Console.ReadLine()) != null && Host.Command(line)) { }
		Host.End();
	}
}

public static class Host {

	/// <summary>Starts the game with dataFolder as the persistent folder; returns once the title is loaded (or after ~20 s).</summary>
	public static void Start (string dataFolder) {
		Directory.CreateDirectory(dataFolder);
		Engine.Reset();
		Engine.PersistentDataPath = Path.GetFullPath(dataFolder);
		Prefabs.Register();
		Engine.SceneBuilder = Scenes.Build;
		Engine.LoadLevelNow("00.boot");
		Stopwatch clock = Stopwatch.StartNew();
		while (Application.loadedLevelName != "01.title" && !Engine.QuitRequested && clock.ElapsedMilliseconds < 20000) Frame();
		Frame(); // the title's Start
	}

	/// <summary>The app closes as Unity's does: OnApplicationQuit, then every object is destroyed (OnDestroy), prefs written.</summary>
	public static void End () {
		foreach (GameObject go in UnityEngine.Object.FindObjectsOfType<GameObject>()) Send(go, "OnApplicationQuit");
		Engine.Reset();
		PlayerPrefs.Save();
	}

	/// <summary>One frame, with a 1 ms sleep so network answers can arrive.</summary>
	public static void Frame () {
		Engine.Step();
		Thread.Sleep(1);
	}

	/// <summary>
	/// Runs one typed line: tap NAME, drag DX DY N, wait N, enter A B, exit A B, send OBJECT METHOD [ARG], show, quit.
	/// Prints "> line" and the answer; returns false when the program should end.
	/// </summary>
	public static bool Command (string line) {
		string[] a = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
		if (a.Length == 0) return true;
		Console.WriteLine("> " + string.Join(" ", a));
		int need = Array.IndexOf(new[] { "tap", "wait", "enter", "exit", "drag", "send" }, a[0]);
		if (need >= 0 && a.Length < new[] { 2, 2, 3, 3, 4, 3 }[need]) {
			Console.WriteLine("error: usage: tap NAME | drag DX DY N | wait N | enter A B | exit A B | send OBJECT METHOD [ARG] | show | quit");
			return true;
		}
		try {
			switch (a[0]) {
			case "quit": return false;
			case "show": Console.WriteLine(Engine.Show().TrimEnd('\n')); break;
			case "wait": for (int i = int.Parse(a[1]); i > 0; i--) Frame(); break;
			case "tap": Tap(Find(a[1])); break;
			case "drag": Drag(float.Parse(a[1]), float.Parse(a[2]), int.Parse(a[3])); break;
			case "enter": case "exit": Engine.Contact(Find(a[1]), Find(a[2]), a[0] == "enter"); break;
			// the phone's message by name, as UnitySendMessage sends it
			case "send": Find(a[1]).SendMessage(a[2], a.Length > 3 ? a[3] : null, SendMessageOptions.RequireReceiver); break;
			default: Console.WriteLine("error: unknown command " + a[0]); break;
			}
		} catch (Exception e) {
			Console.WriteLine("error: " + e.Message);
		}
		return !Engine.QuitRequested;
	}

	static GameObject Find (string name) {
		GameObject go = GameObject.Find(name);
		if (go == null) throw new ArgumentException("no active object " + name);
		return go;
	}

	/// <summary>A touch on go: over, down, a frame, up, a frame, exit.</summary>
	public static void Tap (GameObject go) {
		Vector3 p = Engine.WorldToScreen(go.transform.position);
		Engine.SetPointer(true, p);
		Send(go, "OnMouseOver");
		Send(go, "OnMouseDown");
		Frame();
		Engine.SetPointer(false, p);
		Send(go, "OnMouseUp");
		Frame();
		Send(go, "OnMouseExit");
	}

	static void Send (GameObject go, string message) {
		if (go) go.SendMessage(message, SendMessageOptions.DontRequireReceiver);
	}

	/// <summary>Press at the screen centre, move by (dx, dy) pixels over n frames, release, a frame.</summary>
	public static void Drag (float dx, float dy, int n) {
		Vector3 c = new Vector3(Screen.width / 2, Screen.height / 2, 0);
		Engine.SetPointer(true, c);
		Frame();
		for (int i = 1; i <= n; i++) {
			Engine.SetPointer(true, c + new Vector3(dx * i / n, dy * i / n, 0));
			Frame();
		}
		Engine.SetPointer(false, c + new Vector3(dx, dy, 0));
		Frame();
	}

	// ---- building helpers: one short line an object ----

	/// <summary>A new object under parent at local (x, y), with components of the given types.</summary>
	public static GameObject Obj (string name, GameObject parent, float x, float y, params Type[] types) {
		GameObject go = new GameObject(name);
		if (parent != null) go.transform.parent = parent.transform;
		go.transform.localPosition = new Vector3(x, y, 0);
		foreach (Type t in types) go.AddComponent(t);
		return go;
	}

	/// <summary>Adds a T to go and sets its fields; returns go.</summary>
	public static GameObject Add<T> (GameObject go, Action<T> set = null) where T : Component {
		T c = go.AddComponent<T>();
		if (set != null) set(c);
		return go;
	}

	/// <summary>A tappable object: blank sprite and a box collider.</summary>
	public static GameObject Btn (string name, GameObject parent, float x, float y, params Type[] types) {
		GameObject go = Obj(name, parent, x, y, typeof(SpriteRenderer), typeof(BoxCollider2D));
		foreach (Type t in types) go.AddComponent(t);
		return go;
	}

	/// <summary>A button that asks for the scene target.</summary>
	public static GameObject SceneBtn (string name, GameObject parent, float x, float y, string target) {
		return Add<scene_button>(Btn(name, parent, x, y), b => b.target_scene = target);
	}

	/// <summary>Shown digits: number_manager with n NumberMesh children (ones first).</summary>
	public static GameObject Digits (GameObject go, int n) {
		go.AddComponent<number_manager>();
		for (int i = 0; i < n; i++) Obj("digit" + i, go, -0.3f * i, 0, typeof(SpriteRenderer), typeof(Animator), typeof(NumberMesh));
		return go;
	}

	public static GameObject Off (GameObject go) {
		go.SetActive(false);
		return go;
	}
}
