// The shop scene, opened from the title, and the event gift of stage 1.
using UnityEngine;
using Xunit;

public class ShopTests : StageTest {
	/// <summary>
	/// Writes the money into stored data so a scene loaded afterwards reads it.
	/// </summary>
	static void Save (int money) {
		SaveManager.SetCurrentMoney(money);
		SaveManager.DataSave();
	}

	[Fact]
	public void BuyingSpendsMoneyAddsAnItemAndTheDigitsShowPriceAndMoney () {
		Save(250);
		Do("tap shop", "wait 40", "tap buy_foot", "tap buy_map");
		SaveManager.SAVE_DATA s = SaveManager.FindSaveData();
		// 250 less 100 for the foot leaves 150; the map is not bought, as 150 is under its 300
		// price.
		Assert.Equal(new[] { 150, 1, 0 }, new[] { s.money, s.item_foot, s.itme_map });
		Assert.Equal(150, Shown("money"));
		Assert.Equal(300, Shown("price_map"));
	}

	[Fact]
	public void TheShopSellsWhileMoneyReachesThePriceAndStockIsUnder99 () {
		Do("tap shop", "wait 40");
		SaveManager.SetCurrentMoney(400);
		SaveManager.SetItemMap(99);
		SaveManager.SetItemLight(98);
		Do("tap buy_map", "tap buy_light", "tap buy_light");
		SaveManager.SAVE_DATA s = SaveManager.FindSaveData();
		// 400 buys one light at 200: the map at 99 stock is refused, and so is the second light
		// once its stock reaches 99.
		Assert.Equal(new[] { 200, 99, 99 }, new[] { s.money, s.itme_map, s.item_light });
		SaveManager.SetItemMap(100);
		Do("tap buy_map");
		Assert.Equal("item_off", Find("buy_map").GetComponent<SpriteRenderer>().sprite.name);
		Assert.Equal("item_on", Find("buy_light").GetComponent<SpriteRenderer>().sprite.name);
		// The foot costs 100: 99 money buys nothing, 100 buys one and leaves 0.
		SaveManager.SetCurrentMoney(99);
		Do("tap buy_foot");
		Assert.Equal(0, SaveManager.FindSaveData().item_foot);
		SaveManager.SetCurrentMoney(100);
		Do("tap buy_foot");
		Assert.Equal(new[] { 0, 1 }, new[] { Money, SaveManager.FindSaveData().item_foot });
	}

	[Fact]
	public void TheEventOfStageOneGivesItsChips () {
		SaveManager.SetCurrentStage(1);
		Save(Money);
		int money = Money;
		Do(Person.ToStage);
		Assert.NotNull(Find("event1(Clone)"));
		// The stage 1 event adds 1650 to the money saved before the stage loaded.
		Assert.Equal(money + 1650, Money);
	}
}
