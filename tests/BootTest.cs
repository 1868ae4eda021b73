/*
 * Checks what the boot brings: the fetched configuration, the downloaded share files, chips held
 * on the server, and a boot whose download fails. The failure case points the web proxy at a
 * loopback port with nothing listening. It puts the old proxy back in finally, so the later OK tap
 * can boot normally.
 */
using System.IO;
using System.Net;
using System.Net.Sockets;
using UnityEngine;
using Xunit;

public class BootTest : GameTest {
	[Fact]
	public void BootFetchesTheConfigurationAndFilesAndOpensTheTitle () {
		// stage_folder_name comes from the configuration that the boot fetched from the server.
		Assert.Equal("1", SylaRiaFramework.Server.GetBind("stage_folder_name"));
		Assert.Contains("IGAWorks.Common.startSession", Log);
		Assert.True(File.Exists(Path.Combine(data, "share/share001.jpg")));
		foreach (string ad in new[] { "tapjoy", "admob", "igaworks", "zucks" }) Assert.True(Find(ad).activeSelf);
	}

	[Fact]
	public void ChipsWaitingOnTheServerBecomeMoneyAtBoot () {
		// The chips are placed before a second Host.Start on the same folder, which shows "250P
		// get!" and adds 250 money. Finally sets the chips back to 0, so no later test starts with
		// chips waiting.
		Ams.SetChips(250);
		try {
			Host.Start(data);
			Assert.Contains("text=\"250P get!\"", Engine.Show());
			Assert.Equal(250, Money);
			Assert.Equal(0, Ams.Chips()); // taken, not granted again at the next start
		} finally {
			Ams.SetChips(0);
		}
	}

	[Fact]
	public void AFailedDownloadStopsTheBootWithTheErrorDialogWhoseButtonBootsAgain () {
		string fresh = Path.Combine(data, "fresh");
		// The persistent folder is new and empty, so the boot has to download everything again.
		Directory.CreateDirectory(fresh);
		Engine.PersistentDataPath = fresh;
		// Starting and then stopping the listener leaves a loopback port that nothing answers, so
		// every request through the proxy fails.
		TcpListener closed = new TcpListener(IPAddress.Loopback, 0);
		closed.Start();
		closed.Stop();
		IWebProxy proxy = WebRequest.DefaultWebProxy;
		try {
			WebRequest.DefaultWebProxy = new WebProxy("127.0.0.1", ((IPEndPoint)closed.LocalEndpoint).Port);
			ServerManager.instance.StartCoroutine(ServerManager.instance.Init());
			WaitUntil(() => Log.Contains("Dialog:接続エラー"));
			// Thirty more frames show the boot stays stopped: share.zip is never asked for.
			Wait(30);
			Assert.DoesNotContain(fresh + "/share.zip", Log); // no conf: the boot went no further
		} finally {
			WebRequest.DefaultWebProxy = proxy;
		}
		// With the proxy restored, OK boots again and the share files arrive.
		Do("tap OK");
		WaitUntil(() => File.Exists(Path.Combine(fresh, "share/share001.jpg")));
	}

	[Fact]
	public void IgaworksIOSWrappersBuild () {
		// Passes as long as the call returns without throwing.
		IgaworksADPluginIOS.IgaworksADSetUserId("user");
	}
}
