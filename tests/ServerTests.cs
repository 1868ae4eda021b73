/*
 * Moves chips through the server into the save's money. Ams posts the device's unique id, plus a
 * chip count when setting, to the two server URLs and reads the reply body as text. The tests poll
 * Money and Ams.Chips together until the money has arrived and the server holds 0. The error test
 * routes web requests through a local listener, expects three error dialogs with no money added,
 * then restores the proxy and renews so the kept chips still arrive.
 */
using System;
using System.Collections.Specialized;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using SylaRiaFramework;
using UnityEngine;
using Xunit;

/// <summary>Test side of the server stand-in: the chips it holds for this device, and the save's money.</summary>
public static class Ams {
	static string Post (string url, string chip) {
		NameValueCollection form = new NameValueCollection { { "uid", SystemInfo.deviceUniqueIdentifier } };
		if (chip != null) form.Add("chip", chip);
		// The form goes as a POST, the reply bytes are read as UTF-8, and the client is disposed
		// after each call.
		using (WebClient c = new WebClient()) return Encoding.UTF8.GetString(c.UploadValues(url, form));
	}
	public static void SetChips (int n) { Post(Server.AMS_LOCAL_TO_SERVER, n.ToString()); }
	/// <summary>The chips held, or -1 when the poll fails (it is asked every frame).</summary>
	public static int Chips () {
		try { return int.Parse(Post(Server.AMS_SERVER_TO_LOCAL, null)); } catch (WebException) { return -1; }
	}
	public static void Renew (int chip) { ServerManager.instance.StartCoroutine(ServerManager.instance.Renew(chip)); }
	public static int Count (string text, string part) {
		int n = 0;
		// Each search restarts one character after the last hit, so overlaps count: "aa" in "aaa"
		// gives 2.
		for (int i = text.IndexOf(part); i >= 0; i = text.IndexOf(part, i + 1)) n++;
		return n;
	}
}

public class ServerTests : GameTest {
	[Fact]
	public void AddChipSendsChipsAndTapjoyPointsThroughTheServerIntoMoney () {
		User.chip = 0;
		App.stockTapPoints = 40;
		DialogManager.instance.AddChip(120, "120P get!");
		WaitUntil(() => Money == 160 && Ams.Chips() == 0);
		Assert.Contains("text=\"160P get!\"", Engine.Show());
		Assert.Equal(0, App.stockTapPoints);
	}

	[Fact]
	public void AServerErrorShowsTheErrorDialogAndKeepsTheChips () {
		// a proxy that answers the time and fails every other request
		TcpListener failing = new TcpListener(IPAddress.Loopback, 0);
		failing.Start();
		new Thread(() => {
			try {
				// Connections are served one at a time; stopping the listener makes the accept
				// throw, which ends the loop through the empty catch.
				while (true) using (TcpClient c = failing.AcceptTcpClient()) {
					NetworkStream s = c.GetStream();
					StringBuilder head = new StringBuilder();
					while (!head.ToString().EndsWith("\r\n\r\n")) head.Append((char)s.ReadByte());
					string body = head.ToString().Contains("/ams/time") ? DateTimeOffset.UtcNow.ToUnixTimeSeconds().ToString() : "";
					// A 500 with an empty body for every path except /ams/time, which gets a 200
					// with the current Unix seconds.
					byte[] answer = Encoding.ASCII.GetBytes((body == "" ? "HTTP/1.1 500 Error" : "HTTP/1.1 200 OK")
						+ "\r\nContent-Length: " + body.Length + "\r\nConnection: close\r\n\r\n" + body);
					s.Write(answer, 0, answer.Length);
				}
			} catch (Exception) { }
		}) { IsBackground = true }.Start();
		IWebProxy proxy = WebRequest.DefaultWebProxy;
		User.chip = 0;
		try {
			// Set before Renew so its requests reach the listener; the finally puts the old proxy
			// back even if the wait fails.
			WebRequest.DefaultWebProxy = new WebProxy("127.0.0.1", ((IPEndPoint)failing.LocalEndpoint).Port);
			Ams.Renew(30);
			WaitUntil(() => Ams.Count(Log, "Dialog:接続エラー 通信に失敗しました") == 3);
			Assert.Equal(0, Money);
		} finally {
			WebRequest.DefaultWebProxy = proxy;
			failing.Stop();
		}
		// With the normal proxy back, a renew of 0 must still deliver the 30 chips the server
		// kept.
		Ams.Renew(0);
		WaitUntil(() => Money == 30 && Ams.Chips() == 0);
	}
}
