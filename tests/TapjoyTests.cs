/*
 * Checks the Tapjoy connection, the stage CPE report, the offer wall, and earned currency passing
 * through server chips into money. Both tests wait for the connection first.
 */
using SylaRiaFramework;
using TapjoyUnity;
using UnityEngine;
using Xunit;

public class TapjoyTests : GameTest {
	[Fact]
	public void TapjoyConnectsReportsTheStageCpeAndOpensTheOfferWall () {
		WaitUntil(() => TapjoyLib.instance.isConnected);
		TapjoyLib.instance.NotifyPid(SylaRiaFramework.Server.GetBind("tapjoy_stage_cpe_id"));
		Assert.Contains("Tapjoy.ActionComplete: cpe001", Log);
		Object.Instantiate(Resources.Load("Prefabs/ad/get_gold_window"));
		Do("tap wall");
		// The banner must be hidden before it is shown again, and no offer view may be left open
		// after the tap.
		int hide = Log.IndexOf("BannerManager.Hide"), show = Log.IndexOf("BannerManager.Show");
		Assert.True(hide >= 0 && show > hide && !TapjoyLib.instance.viewIsShowing);
	}

	[Fact]
	public void EarnedCurrencyBecomesPointsOnTheServerThenMoney () {
		User.chip = 0;
		App.stockTapPoints = 0;
		WaitUntil(() => TapjoyLib.instance.isConnected);
		Object.Instantiate(TapjoyLib.instance.gameObject); // a second copy starts; the live one keeps its events
		Wait(2);
		Tapjoy.RaiseEarnedCurrency("points", 70);
		// Earned currency lands on the server as chips first; Renew then moves them into money.
		WaitUntil(() => Ams.Chips() == 70);
		Ams.Renew(0);
		WaitUntil(() => Money == 70 && Ams.Chips() == 0);
		Assert.Contains("text=\"70P get!\"", Engine.Show());
	}
}
