/*
 * Tests of the stage-select scene: paging by swipe and arrow, which stage groups and locks show
 * for the saved progress, and scene buttons checked against interstitial requests. Page checks the
 * page counter, that the page object sits at x 0, and that the cursor sits one unit per page from
 * -1, so page 0 puts it at -1 and page 2 at 1.
 */
using System;
using UnityEngine;
using Xunit;

public class SelectTests : GameTest {
	void Page (int page, string move) {
		Do(move, "wait 40");
		Assert.Equal(page, team_mover.move_count);
		// Rounding to two places keeps float drift from failing the compare with a whole number.
		Assert.Equal(0, Math.Round(Find("page" + page).transform.position.x, 2));
		Assert.Equal(page - 1, Math.Round(Find("cursol").transform.position.x, 2));
	}

	void Go (string button, string scene) {
		Do("tap " + button);
		// Waits on the loaded scene name, not a fixed frame count, then two frames more before the
		// next tap.
		WaitUntil(() => Application.loadedLevelName == scene);
		Wait(2);
	}

	[Fact]
	public void SwipesAndArrowsPageAndTheCursorFollows () {
		Do("tap start", "wait 2");
		// a swipe, then a press while the team still moves, held still till it stops: one page
		Do("drag -100 0 10");
		// The pointer goes down 200 pixels right of centre while the swipe still moves the team
		// and stays put for 40 frames; the sequence must end on page 1.
		Engine.SetPointer(true, new Vector3(Screen.width / 2 + 200, Screen.height / 2, 0));
		Wait(40);
		Engine.SetPointer(false, Vector3.zero);
		Page(1, "wait 1");
		Page(2, "tap right");
		Page(2, "tap right");
		Page(1, "drag 100 0 10");
		Page(0, "tap left");
		Page(0, "drag 100 0 10");
	}

	[Fact]
	public void StageGroupsShowByRangeAndClearedStagesUnlockTheirArt () {
		SaveManager.SetCurrentStage(2);
		Load("02.select");
		Assert.NotNull(Find("stages0"));
		Assert.Null(Find("stages1"));
		Assert.Null(Find("lock0"));
		Assert.Null(Find("lock1"));
		Assert.NotNull(Find("lock2"));
	}

	[Fact]
	public void ThePageFollowsProgress () {
		SaveManager.SetCurrentStage(18);
		Load("02.select");
		Assert.Equal(1, team_mover.move_count);
		Assert.NotNull(Find("stages1"));
		SaveManager.SetCurrentStage(32);
		Load("02.select");
		Assert.Equal(2, team_mover.move_count);
		Assert.Null(Find("stages1"));
	}

	[Fact]
	public void SceneButtonsChangeSceneWithAnInterstitialEveryThirdPageChange () {
		Go("start", "02.select");
		Go("shop", "06.shop");
		Go("select", "02.select");
		Go("album", "08.albam");
		Go("title", "01.title");
		// Five scene changes in all, and the log must hold exactly one interstitial request.
		Assert.Equal(1, Ams.Count(Log, "InterstitialManager.RequestInterStitial"));
	}
}
