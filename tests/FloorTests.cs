// Floors of the maze, on stage 1 (hole, ice, conveyor, three warps) and stage 47 (dark, lit).
using System.Linq;
using UnityEngine;
using Xunit;

public class FloorTests : StageTest {
	[Fact]
	public void HoleSendsThePlayerBackToTheStart () {
		Play(1);
		// The hole stays hidden until it is stepped on; then the player is at (7, -5) a frame
		// later and the hole shows.
		Assert.False(Find("floor_hall(Clone)").renderer.enabled);
		Do("enter player floor_hall(Clone)", "wait 1");
		At("player", 7, -5);
		Assert.True(Find("floor_hall(Clone)").renderer.enabled);
		Do("wait 40", "exit player floor_hall(Clone)");
		// Forty frames after the hole, the player is at (1, -2).
		At("player", 1, -2);
	}

	[Fact]
	public void IceKeepsThePlayerSlidingAndAConveyorPushesIt () {
		Play(1);
		// Walk is measured first, and slide then starts from wherever the walk left the player.
		float walk = Glide(false), slide = Glide(true);
		Assert.True(slide > 2 * walk, "slid " + slide + ", walked " + walk);
		Do("exit player floor_slip(Clone)");
		float x = Find("player").transform.position.x;
		Do("enter player floor_move(Clone)", "wait 49"); // 0.02 a frame
		// About 50 frames at 0.02 a frame make about 1 unit, and the range allows a frame either
		// way.
		Assert.InRange(Find("player").transform.position.x - x, 0.95f, 1.05f);
		Do("exit player floor_move(Clone)", "wait 10");
		// Ten frames after leaving the conveyor, the player has moved no further.
		Assert.InRange(Find("player").transform.position.x - x, 0.95f, 1.05f);
	}

	/// <summary>How far the player goes on after a drag right, on ice or not.</summary>
	float Glide (bool ice) {
		// The drag comes first and x is read after it, so the result covers only the 30 frames
		// after the drag, on ice or not.
		Do("drag 100 0 30");
		float x = Find("player").transform.position.x;
		if (ice) Do("enter player floor_slip(Clone)");
		Do("wait 30");
		return Find("player").transform.position.x - x;
	}

	[Fact]
	public void WarpsSendThePlayerOnInARingAndTheArrivalPadHoldsIt () {
		Play(1);
		GameObject player = Find("player");
		// The pads are ordered by id so that k sends to k + 1 round the ring, and pad 2 sends to
		// pad 0.
		GameObject[] pads = Object.FindObjectsOfType<floor_warp>().OrderBy(w => w.id).Select(w => w.gameObject).ToArray();
		Assert.Equal(3, pads.Length);
		for (int k = 0; k < 3; k++) {
			GameObject from = pads[k], to = pads[(k + 1) % 3];
			Engine.Contact(player, from, true);
			Wait(30);
			At("player", to.transform.position.x, to.transform.position.y);
			Engine.Contact(player, from, false);
			// The contact on the pad it was sent from is released first; the arrival contact must
			// then leave the player in place.
			Engine.Contact(player, to, true); // arriving does not warp on
			Wait(30);
			At("player", to.transform.position.x, to.transform.position.y);
			Engine.Contact(player, to, false);
		}
	}

	[Fact]
	public void DarkFloorsShrinkTheViewAndLitFloorsWidenItWhileOnThem () {
		Play(47);
		mask view = Object.FindObjectOfType<mask>();
		// After the light floor the target is 1.5, and 60 frames bring the scale to between 1.5
		// and 1.6.
		Do("wait 200", "enter player floor_light(Clone)", "wait 60");
		Assert.Equal(1.5f, view.target_size.x);
		Assert.InRange(view.transform.localScale.x, 1.5f, 1.6f);
		Do("enter player floor_on_light(Clone)", "wait 60");
		Assert.Equal(5f, view.target_size.x);
		// The lit floor sets the target to 5, and after 60 frames the scale is already past 2.5.
		Assert.True(view.transform.localScale.x > 2.5f);
		Do("exit player floor_on_light(Clone)");
		// Leaving the lit floor sets the target back to 1.5 at once, with no frame needed.
		Assert.Equal(1.5f, view.target_size.x);
	}
}
