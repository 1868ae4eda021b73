// The opening scene and scene changes with their fades, from the title.
using UnityEngine;
using Xunit;

public class SceneTests : GameTest {
	[Fact]
	public void TheOpeningMoviePlaysThenNextGoesToTheSelect () {
		// Waits count frames; the movie-start entry must be logged by then, and movie-end only
		// after the further 300.
		Do("tap opening", "wait 40");
		Assert.Equal("07.opning", Application.loadedLevelName);
		Assert.NotNull(Find("opening_animation(Clone)"));
		Assert.Contains("movie start", Log);
		Do("wait 300");
		Assert.Contains("movie end", Log);
		Do("tap next", "wait 40");
		Assert.Equal("02.select", Application.loadedLevelName);
	}

	[Fact]
	public void AButtonAsksForASceneTheScreenFadesOutAndTheNewSceneFadesIn () {
		// Prefix of the full-screen 640x960 overlay line in the engine dump; ending the match at
		// alpha's "0." accepts any alpha below 1.
		const string fade = "GUI.DrawTexture (0, 0, 640, 960) 1x1 color=RGBA(";
		Do("tap shop", "wait 15");
		Assert.Contains("SceneButton:06.shop", Log);
		// Fifteen frames in, the title is still loaded under a white overlay; the shop loads
		// within 20 more and fades in under black, gone 30 frames later.
		Assert.Equal("01.title", Application.loadedLevelName);
		Assert.Contains(fade + "1.000, 1.000, 1.000, 0.", Engine.Show());
		Do("wait 20");
		Assert.Equal("06.shop", Application.loadedLevelName);
		Assert.Contains(fade + "0.000, 0.000, 0.000, 0.", Engine.Show());
		Do("wait 30");
		Assert.DoesNotContain("GUI.DrawTexture", Engine.Show());
	}
}
