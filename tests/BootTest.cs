using System.IO;
using UnityEngine;
using Xunit;

public class BootTest : GameTest {
	[Fact]
	public void BootFetchesTheConfigurationAndFilesAndOpensTheTitle () {
		Assert.Equal("1", SylaRiaFramework.Server.GetBind("stage_folder_name"));
		Assert.Contains("IGAWorks.Common.startSession", Log);
		Assert.True(File.Exists(Path.Combine(data, "share/share001.jpg")));
		foreach (string ad in new[] { "tapjoy", "admob", "igaworks", "zucks" }) Assert.True(Find(ad).activeSelf);
	}

	[Fact]
	public void ChipsWaitingOnTheServerBecomeMoneyAtBoot () {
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
	public void IgaworksIOSWrappersBuild () {
		IgaworksADPluginIOS.IgaworksADSetUserId("user");
	}
}
