/*
 * Checks title buttons: links, quit, start, and a review reward granted once.
 */
using UnityEngine;
using Xunit;

public class TitleTests : GameTest {
	[Fact]
	public void TitleButtonsOpenUrlsQuitAndOpenTheSelect () {
		Do("tap more_apps", "tap review");
		Assert.Contains("OpenURL: http://moreapps.example/", Log);
		Assert.Contains("OpenURL: http://review.example/app", Log);
		Do("tap exit");
		Assert.True(Engine.QuitRequested);
		Do("tap start", "wait 1");
		Assert.Equal("02.select", Application.loadedLevelName);
	}

	[Fact]
	public void TheReviewRewardIsGivenOnceAcrossARestart () {
		SylaRiaFramework.User.chip = 0;
		Do("tap review", "tap review");
		WaitUntil(() => Money == 100 && Ams.Chips() == 0);
		// Restarting over the same data must not grant the reward again; the log holds a single
		// AddChip.
		Host.Start(data);
		Do("tap review", "wait 70");
		Assert.Equal(100, Money);
		Assert.Equal(1, Ams.Count(Log, "AddChip:"));
	}
}
