/*
 * Sets stage 2 and then stage 1, which leaves current 1 and cleared 2, and checks both in the
 * overlay's GUI label a frame later.
 */
using UnityEngine;
using Xunit;

public class DebugTests : GameTest {
	[Fact]
	public void TheOverlayShowsTheStageAndTheClearedStage () {
		SaveManager.SetCurrentStage(2);
		SaveManager.SetCurrentStage(1);
		Wait(1);
		string shown = Engine.Show();
		Assert.Contains("GUI.Label", shown);
		Assert.Contains("現在ステージ1\\nクリアしたステージ2", shown);
	}
}
