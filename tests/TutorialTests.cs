// The tutorial over a stage: MessageController types CSV/tutorial/tutorialN, N the stage + 1.
using UnityEngine;
using Xunit;

public class TutorialTests : GameTest {
	[Fact]
	public void StageOpensItsTutorialOverTheGameAndExitClosesIt () {
		Do("tap start", "wait 60", "tap play", "wait 60");
		GameObject tutorial = Find("MessageController(Clone)");
		Assert.Same(Find("InterfaceCamera").transform, tutorial.transform.parent);
		Assert.StartsWith("Wel", Find("Message").GetComponent<TextMesh>().text);
		Do("tap MessageBox", "wait 30", "wait 120"); // a tap shows the rest; the line stays till the next tap
		Assert.Equal("Welcome to the maze.", Find("Message").GetComponent<TextMesh>().text);
		Do("tap MessageBox", "wait 250", "tap MessageBox", "wait 30");
		Assert.Null(Find("MessageController(Clone)"));
		// stage 1 has no tutorial2: none opens
		SaveManager.SetCurrentStage(1);
		SaveManager.DataSave();
		Load("04.game");
		Assert.Null(Find("MessageController(Clone)"));
		Assert.Null(Find("Message"));
	}

	[Fact]
	public void ImageShowsAndEachLWaitsForItsOwnTap () {
		Load("04.game");
		Do("wait 150", "tap MessageBox", "wait 250"); // the first line typed out, its [l] tapped
		Assert.Equal("StoryImage", Find("img").tag);
		Assert.Equal("Drag to walk. Find the stairs.", Find("Message").GetComponent<TextMesh>().text);
		Do("tap MessageBox", "wait 2"); // [imageclear], [cm], [exit]
		Assert.Null(Find("img"));
		Assert.Null(Find("MessageController(Clone)"));
	}
}
