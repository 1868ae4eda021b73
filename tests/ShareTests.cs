/*
 * Shares text through an Android intent and checks the post callbacks, each granting 30 points
 * through the server until the period's limit shows its message. Post sets the bonus flag, runs a
 * callback and waits until money reaches the expected total, the server holds 0 and one more
 * zero-chip send is logged.
 */
using System;
using SylaRiaFramework;
using UnityEngine;
using Xunit;

public class ShareTests : GameTest {
	void Post (Action post, int money) {
		int sent = Ams.Count(Log, "to server chip:0");
		App.isPostBonus = true;
		post();
		WaitUntil(() => Money == money && Ams.Chips() == 0 && Ams.Count(Log, "to server chip:0") == sent + 1);
	}

	[Fact]
	public void SharesThroughThePhoneGrantPointsWithinTheLimitAPeriod () {
		User.chip = 0;
		Intent.Share("hello ", "http://s.example");
		Assert.Contains("putExtra(\"android.intent.extra.TEXT\", \"hello http://s.example\")", Log);
		Assert.Contains("currentActivity.startActivity(android.content.Intent)", Log);
		Post(() => Intent.OnPostToTwitter("t", "u", ""), 30);
		Assert.Contains("text=\"30P get!\"", Engine.Show());
		Post(() => Intent.OnPostToFacebook("f", "u", ""), 60);
		Post(() => SNSManager.instance.OnPostTwitter("OK"), 90);
		// A fourth post in the same period: no grant follows, so the wait is on the limit message
		// instead of money.
		App.isPostBonus = true;
		SNSManager.instance.OnPostFacebook("OK");
		// Tomorrow's date at UTC+9, as the limit message spells the next allowed day.
		string next = DateTime.UtcNow.AddHours(9).AddDays(1).ToString("yyyy/MM/dd");
		WaitUntil(() => Engine.Show().Contains("今日の上限です\\n次は" + next));
		Assert.Equal(90, Money);
		// a new period starts the count again
		PlayerPrefs.SetString("oldTime", (DateTimeOffset.UtcNow.ToUnixTimeSeconds() - 86400).ToString());
		Post(() => SNSManager.instance.OnPostFacebook("OK"), 120);
	}
}
