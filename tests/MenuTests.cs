// Stage menus and pause, run as a person does in the host's stage.
using UnityEngine;
using Xunit;

/// <summary>A person's typed ways into a stage and to its result (stage 0, from the title).</summary>
static class Person {
	/// <summary>
	/// Each tap is followed by 60 frames so the next scene can load.
	/// </summary>
	public static readonly string[] ToStage = { "tap start", "wait 60", "tap play", "wait 60" };
	/// <summary>
	/// Goes on past ToStage with three MessageBox taps and their waits, then steps on goal_stairs
	/// and waits 90 frames for the result.
	/// </summary>
	public static readonly string[] ToResult = { "tap start", "wait 60", "tap play", "wait 60", "tap MessageBox", "wait 30",
		"tap MessageBox", "wait 250", "tap MessageBox", "wait 30", "enter player goal_stairs", "wait 90" };
}

public class MenuTests : GameTest {
	[Fact]
	public void MenusStopMovementTheHelpShowsItsDialogAndDebugClears () {
		Do(Person.ToStage);
		Do("tap shop_menu");
		Assert.NotNull(Find("shop_window"));
		// Touch input stays off while the shop window is open and comes back when it closes.
		Assert.False(TouchControler.is_eneble_);
		Do("tap shop_menu");
		Assert.Null(Find("shop_window"));
		Assert.True(TouchControler.is_eneble_);
		Do("tap menu"); // the shop's flag follows its window: the menu opens
		Assert.NotNull(Find("menu_window"));
		Vector3 at = Find("player").transform.position;
		Do("drag 200 0 10", "wait 5");
		// While the menu is open, a drag leaves the player exactly where it was.
		Assert.Equal(at, Find("player").transform.position);
		Do("tap menu_close");
		Assert.Null(Find("menu_window"));
		Do("tap help");
		Assert.Contains("dialog_message (0, 0, 0) text=\"Your items are under the arrow.\"", Engine.Show());
		// The help dialog leaves the item window unshown.
		Assert.False(item_show.is_show);
		Do("tap debug", "wait 40");
		Assert.Equal("05.result", Application.loadedLevelName);
	}

	[Fact]
	public void GameOverRetryTakesBackTheRunsCoins () {
		Do(Person.ToStage);
		// The money before the coin is kept so the retry can be checked against it.
		int before = Money;
		Do("enter player item_money_small(Clone)");
		Assert.InRange(Money - before, 10, 50);
		// A negative hp brings game over within 40 frames.
		player_hp.current_hp = -1;
		Do("wait 40");
		Assert.Equal("09.game_over", Application.loadedLevelName);
		Do("tap retry", "wait 40");
		Assert.Equal("04.game", Application.loadedLevelName);
		// Retrying takes back the coin's 10 to 50.
		Assert.Equal(before, Money);
	}

	[Fact]
	public void PauseStopsTheStageAndPlayResumes () {
		Do(Person.ToStage);
		Player player = Object.FindObjectOfType<Player>();
		Do("tap pause");
		// Pause turns the Player off and adds the title and play overlay; tapping play turns it
		// back on after a frame and removes play.
		Assert.False(player.enabled);
		Assert.NotNull(Find("title(Clone)"));
		Do("tap play(Clone)", "wait 1");
		Assert.True(player.enabled);
		Assert.Null(Find("play(Clone)"));
	}

	[Fact]
	public void PauseLeavesWhatWasOffOffAndASecondTapAddsNoOverlay () {
		Do(Person.ToStage);
		Animator off = Find("player").GetComponent<Animator>();
		off.enabled = false;
		Do("tap pause", "tap pause");
		// The second pause tap adds no second play button.
		Assert.Single(Object.FindObjectsOfType<PauserButtonPlay>(), b => b.name == "play(Clone)");
		Do("tap play(Clone)", "wait 1");
		// The Animator that was off before the pause stays off after play.
		Assert.False(off.enabled);
		Assert.True(Find("player").GetComponent<Player>().enabled);
	}
}
