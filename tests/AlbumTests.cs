// The album scene, opened from the title.
using System.Linq;
using UnityEngine;
using Xunit;

public class AlbumTests : GameTest {
	[Fact]
	public void CoversLiftByMoneyTheOpeningReplaysAndTextAndLightMove () {
		// Money is set before the album opens, so the cover depths asserted below hold at 1000.
		SaveManager.SetCurrentMoney(1000);
		Do("tap album", "wait 40");
		// Select keeps the cover0, cover1, cover2 order, so the two covers at -30 and the one at
		// -0.2 are compared by position.
		Assert.Equal(new[] { -30f, -30f, -0.2f }, new[] { Find("cover0"), Find("cover1"), Find("cover2") }.Select(c => c.transform.position.z));
		Assert.True(Find("roll_text").transform.position.x < 0);
		Assert.True(Find("money_light").transform.position.x > 0);
		// The movie object is taken before the tap, so its depth is followed through both start
		// and end.
		GameObject movie = Find("opening_animation");
		Do("tap reopening", "wait 1");
		Assert.Equal(-9f, movie.transform.position.z);
		Assert.Contains("movie start", Log);
		// Three hundred frames pass before the end is checked; by then the movie sits back at z
		// 30.
		Do("wait 300");
		Assert.Contains("movie end", Log);
		Assert.Equal(30f, movie.transform.position.z);
	}

	[Fact]
	public void TheMoneyGlowsWithItsOwnMaterial () {
		Load("08.albam");
		Assert.Equal(Color.magenta, Find("money_glow").renderer.material.color);
	}
}
