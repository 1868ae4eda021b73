// The story after a stage, typed from CSV/storytext/stageN by StoryController.
using UnityEngine;
using Xunit;

public class StoryTests : GameTest {
	const string Line1 = "A lost dog ran into the maze.";

	static string Text { get { return Find("Message").GetComponent<TextMesh>().text; } }

	[Fact]
	public void NextOnTheResultTellsTheStoryAndGoesOnToSelect () {
		Load("05.result");
		Do("tap next", "wait 30");
		Assert.Equal("StoryImage", Find("chara").tag);
		At(Find("chara"), 0, 1);
		Assert.StartsWith("A lost", Text);
		Assert.NotEqual(Line1, Text);
		Do("tap MessageBox", "wait 6"); // a tap shows the rest
		Assert.Equal(Line1, Text);
		Do("wait 120"); // [l] waits for a tap
		Assert.Equal(Line1, Text);
		Do("tap MessageBox", "wait 200"); // [cm], [wait], [imageclear], the next line
		Assert.Equal("It found the stairs.", Text);
		Assert.Null(Find("chara"));
		Assert.Equal("05.result", Application.loadedLevelName);
		Do("tap MessageBox", "wait 60"); // [exit]
		Assert.Equal("02.select", Application.loadedLevelName);
	}

	[Fact]
	public void SkipButtonOrAStageWithoutAStoryGoesStraightOn () {
		Load("05.result");
		Do("tap next", "wait 10", "tap SkipButton", "wait 60");
		Assert.Equal("02.select", Application.loadedLevelName);
		SaveManager.SetCurrentStage(2); // there is no storytext/stage2
		SaveManager.DataSave();
		Load("05.result");
		Do("tap next", "wait 2");
		Assert.Null(Find("Message"));
		Do("wait 60");
		Assert.Equal("02.select", Application.loadedLevelName);
	}

	[Fact]
	public void ALoneLAfterAnotherWaitsForATapOfItsOwn () {
		Load("05.result");
		WithResource("CSV/storytext/stage1.csv", "One.[l]\n[cm][l]\nTwo.[l]\n[exit]\n", () => Do("tap next", "wait 60"));
		Do("tap MessageBox", "wait 60"); // One's [l] passes; [cm][l] clears and waits
		Assert.Equal("", Text);
		Do("tap MessageBox", "wait 60");
		Assert.Equal("Two.", Text);
	}

	static void At (GameObject go, float x, float y) {
		Assert.Equal(x, go.transform.position.x, 2);
		Assert.Equal(y, go.transform.position.y, 2);
	}
}
