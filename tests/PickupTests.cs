// Pickups: coins on stage 0, foot, light and map on stage 1, the key and its door on stage 47.
using UnityEngine;
using Xunit;

public class PickupTests : StageTest {
	[Fact]
	public void CoinAddsARandomAmountToMoneyAndToTheRunsTakings () {
		Load("04.game");
		Do("enter player item_money_small(Clone)", "wait 2");
		int money = SaveManager.FindSaveData().money;
		Assert.InRange(money, 10, 50);
		Assert.Equal(money, Player.get_money);
		Assert.Equal(money, Shown("money"));
		Assert.Equal(1, Find("room[item_money_small]").transform.childCount);
	}

	[Fact]
	public void FootLightAndMapPickupsSetTheirItems () {
		Play(1);
		Do("enter player item_foot(Clone)", "enter player item_light(Clone)", "enter player item_map(Clone)", "wait 1");
		SaveManager.SAVE_DATA save = SaveManager.FindSaveData();
		Assert.Equal(new[] { 1, 1, 1 }, new[] { save.item_foot, save.item_light, save.itme_map });
		Assert.Null(Find("item_foot(Clone)"));
		Assert.Null(Find("item_light(Clone)"));
		Assert.Null(Find("item_map(Clone)"));
	}

	[Fact]
	public void KeyDoorOpensOnlyAfterTheKey () {
		Play(47);
		Do("enter player item_key(Clone)", "wait 2");
		Load("04.game"); // the stage starts again: the key taken before does not open the door
		Do("enter player goal_key", "wait 40");
		Assert.Equal("04.game", Scene);
		Do("exit player goal_key", "enter player item_key(Clone)", "enter player goal_key", "wait 40");
		Assert.Equal("05.result", Scene);
	}
}
