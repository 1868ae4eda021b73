/*
 * Checks the money, item and stage values that SaveManager keeps: shop buys that survive a
 * restart, money held between 0 and 99999, stages held to 47, and the defaults on load.
 */
using UnityEngine;
using Xunit;

public class SaveTests : GameTest {
	static int[] Counts () {
		SaveManager.SAVE_DATA s = SaveManager.FindSaveData();
		return new[] { s.money, s.item_foot, s.item_light, s.itme_map };
	}

	[Fact]
	public void ShopBuysAreBackAfterARestart () {
		// 500 is added and foot and map are bought, leaving 100, so the two buys cost 400
		// together.
		SaveManager.AddCurrentMoney(500);
		Do("tap shop");
		WaitUntil(() => Application.loadedLevelName == "06.shop");
		Do("wait 2", "tap buy_foot", "tap buy_map");
		Assert.Equal(new[] { 100, 1, 0, 1 }, Counts());
		// Starting again on the same folder reloads the save from disk.
		Host.Start(data);
		Assert.Equal(new[] { 100, 1, 0, 1 }, Counts());
	}

	[Fact]
	public void MoneyAndStagesKeepTheirBounds () {
		SaveManager.AddCurrentMoney(99990);
		SaveManager.AddCurrentMoney(20);
		// 99990 + 20 is held at 99999, and taking away 100000 stops at 0.
		Assert.Equal(99999, SaveManager.FindSaveData().money);
		SaveManager.AddCurrentMoney(-100000);
		Assert.Equal(0, SaveManager.FindSaveData().money);
		SaveManager.SetCurrentStage(50); // the count in CSV/SaveData/SaveData is 47
		SaveManager.SetCurrentStage(1);
		Assert.Equal(1, SaveManager.FindSaveData().current_stage);
		// The current stage follows the last value set, while the cleared stage keeps the highest,
		// held to 47.
		Assert.Equal(47, SaveManager.FindSaveData().clear_stage);
		SaveManager.AddCurrentStage(50);
		// Adding 50 to stage 1 is held to 47.
		Assert.Equal(47, SaveManager.FindSaveData().current_stage);
	}

	[Fact]
	public void LoadGivesDefaultsAndRestartsAStagePastTheCount () {
		SaveManager.SAVE_DATA s = SaveManager.FindSaveData();
		Assert.Equal("no_name", s.player_name);
		Assert.Equal(new[] { 0, 0, 0, 0 }, Counts());
		Assert.Equal(new[] { 0, 0, 47 }, new[] { s.current_stage, s.clear_stage, s.max_stage });
		// A saved stage of 47 is kept on load, while 48 starts again at 0.
		PlayerPrefs.SetInt("current_stage", 47);
		SaveManager.DataLoad();
		Assert.Equal(47, SaveManager.FindSaveData().current_stage);
		PlayerPrefs.SetInt("current_stage", 48);
		SaveManager.DataLoad();
		Assert.Equal(0, SaveManager.FindSaveData().current_stage);
	}
}
