// The result scene after a person clears stage 0.
using System.IO;
using SylaRiaFramework;
using UnityEngine;
using Xunit;

public class ResultTests : GameTest {
	[Fact]
	public void ResultShowsAnAdGrantsTheReviewSharesOpensTheWallAndKeepsTheSave () {
		Do(Person.ToResult);
		// The result scene shows the interstitial ad object.
		Assert.NotNull(Find("ZucksAdStartShowInterstitial(Clone)"));
		int money = Money;
		Do("tap CLOSE"); // submit mode (the conf's first_review_popup_mode 1)
		Assert.Contains("OpenURL: http://review.example/app", Log);
		// The 100 for the review comes over the network, so frames run until it lands rather than
		// for a fixed count.
		WaitUntil(() => Money == money + 100);
		Do("tap share", "tap twitter", "tap line", "tap close", "wait 1");
		// The Twitter post carries the stage text, the share URL and an image under the test's
		// data folder; the Line post has empty fields.
		Assert.Contains("PostMessage Twitter: text=ステージ1をクリア! url=http://share.example/app image=" + data, Log);
		Assert.Contains("PostMessage Line: text= url= image=", Log);
		// The share image is found twice, once for each post.
		Assert.Equal(2, Count(Log, "share/share001.jpg (found)"));
		Assert.Null(Find("share_window"));
		Do("tap get_gold", "tap wall", "tap offer");
		Assert.Contains("Tapjoy.ShowOffers", Log);
		Assert.Contains("OpenURL: http://www.app-list.example/", Log);
		Do("tap title", "wait 40");
		// Going back to the title leaves money + 100 and current stage 1 in PlayerPrefs.
		Assert.Equal(money + 100, PlayerPrefs.GetInt("money"));
		Assert.Equal(1, PlayerPrefs.GetInt("current_stage"));
	}

	[Fact]
	public void SelectModeReviewPopupAnsweredNoGrantsNothingAndShowsOncePerInstall () {
		string conf = Path.Combine(data, "conf.txt");
		// The data folder's conf is switched to select mode, and App.Init reads it again.
		File.WriteAllText(conf, File.ReadAllText(conf).Replace("first_review_popup_mode,1", "first_review_popup_mode,0"));
		App.Init();
		Load("05.result");
		Assert.NotNull(Find("YES"));
		Do("tap NO", "wait 90");
		Assert.DoesNotContain("OpenURL", Log);
		Assert.DoesNotContain("AddChip", Log);
		Load("05.result");
		// The second load shows no dialog, because the popup appears once.
		Assert.Null(Find("Dialog"));
	}

	/// <summary>
	/// Splitting on part gives one more piece than there are matches: "aba" split on "a" gives "",
	/// "b", "", so 3 - 1 = 2.
	/// </summary>
	static int Count (string text, string part) {
		return text.Split(new[] { part }, System.StringSplitOptions.None).Length - 1;
	}
}
