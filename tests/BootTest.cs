using System.IO;
using UnityEngine;
using Xunit;

public class BootTest : GameTest {
	[Fact]
	public void BootFetchesTheConfigurationAndFilesAndOpensTheTitle () {
		Assert.Equal("1", SylaRiaFramework.Server.GetBind("stage_folder_name"));
		Assert.True(File.Exists(Path.Combine(data, "share/share001.jpg")));
		Assert.True(Find("tapjoy").activeSelf && Find("admob").activeSelf);
	}
}
