// Test helpers: each test boots the program as the host does (the server stand-in in-process,
// reached through a proxy as http_proxy does for the host), in a fresh persistent folder.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class GameTest : IDisposable {
	static TcpListener server;
	protected readonly StringWriter log = new StringWriter();
	protected readonly string data = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));

	protected GameTest () {
		if (server == null) {
			server = AmsServer.Program.Start(0, Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "conf.txt"));
			WebRequest.DefaultWebProxy = new WebProxy("127.0.0.1", ((IPEndPoint)server.LocalEndpoint).Port);
		}
		Console.SetOut(log);
		Host.Start(data);
		Assert.Equal("01.title", Application.loadedLevelName);
	}

	public void Dispose () {
		Engine.Reset();
		Directory.Delete(data, true);
	}

	protected string Log { get { return log.ToString(); } }

	protected static int Money { get { return SaveManager.FindSaveData().money; } }

	/// <summary>Runs typed lines as a person would; several lines may be given at once.</summary>
	protected void Do (params string[] lines) {
		foreach (string line in lines) Host.Command(line);
	}

	protected static void Wait (int frames) {
		for (int i = 0; i < frames; i++) Host.Frame();
	}

	/// <summary>Runs frames until cond holds (network answers take real time); fails after ~10 s.</summary>
	protected static void WaitUntil (Func<bool> cond) {
		for (int i = 0; i < 5000 && !cond(); i++) Host.Frame();
		Assert.True(cond());
	}

	/// <summary>Loads scene at once, as a scene change does, and runs its first frame.</summary>
	protected static void Load (string scene) {
		Application.LoadLevel(scene);
		Wait(2);
		Assert.Equal(scene, Application.loadedLevelName);
	}

	/// <summary>Runs act on a copy of the Resources folder in which file (a path under it) holds the test's own text.</summary>
	protected void WithResource (string file, string text, Action act) {
		string old = Engine.ResourcesFolder, res = Path.Combine(data, "Resources" + Guid.NewGuid().ToString("N"));
		foreach (string f in Directory.GetFiles(old, "*", SearchOption.AllDirectories)) {
			string to = res + f.Substring(old.Length);
			Directory.CreateDirectory(Path.GetDirectoryName(to));
			File.Copy(f, to);
		}
		File.WriteAllText(Path.Combine(res, file), text);
		Engine.ResourcesFolder = res;
		try { act(); } finally { Engine.ResourcesFolder = old; }
	}

	protected static GameObject Find (string name) {
		return GameObject.Find(name);
	}
}
