// Animals, on stage 2: a bird, a dog and a timed animal goal of 120 s.
using UnityEngine;
using Xunit;

public class AnimalTests : StageTest {
	[Fact]
	public void GatheredAnimalsFollowAndOpenTheAnimalGoal () {
		Play(2);
		// Both counters start at 2; the current one counts down as animals are gathered.
		Assert.Equal(2, Shown("animal_max"));
		Assert.Equal(2, Shown("animal_current")); // still to find
		Assert.False(Find("goal_time_animal").renderer.enabled);
		// Entering and then leaving an animal's aura gathers it, and the counter drops after one
		// frame.
		Do("enter aura animal_bird(Clone)", "exit aura animal_bird(Clone)", "wait 1");
		Assert.Equal(1, Shown("animal_current"));
		// After a 30-frame drag right, the gathered bird must be within 0.3 of the player, so it
		// follows.
		Do("drag 100 0 30", "wait 30");
		Assert.True(Vector3.Distance(Find("animal_bird(Clone)").transform.position, Find("player").transform.position) < 0.3f);
		Do("enter aura animal_dog(Clone)", "exit aura animal_dog(Clone)", "wait 1");
		Assert.Equal(0, Shown("animal_current"));
		// The animal goal's renderer turns on only once the counter reaches 0.
		Assert.True(Find("goal_time_animal").renderer.enabled);
		Do("enter player goal_time_animal", "wait 40");
		Assert.Equal("05.result", Scene);
	}

	[Fact]
	public void BirdsAndDogsWalkAndTurnAtWalls () {
		Play(2);
		Transform bird = Find("animal_bird(Clone)").transform, dog = Find("animal_dog(Clone)").transform;
		Vector3 b = bird.position, d = dog.position;
		Do("wait 10");
		Assert.True(bird.position.y < b.y && dog.position.y < d.y); // down
		Assert.Equal(0, Shown("animal_bird(Clone)", "type"));
		b = bird.position; d = dog.position;
		// Touching a wall reverses both animals' vertical movement, and the bird's type goes from
		// 0 to 1.
		Do("enter animal_bird(Clone) wall(Clone)", "enter animal_dog(Clone) wall(Clone)", "wait 10");
		Assert.True(bird.position.y > b.y && dog.position.y > d.y); // back up
		Assert.Equal(1, Shown("animal_bird(Clone)", "type"));
		Do("wait 45");
		b = bird.position; d = dog.position;
		Do("wait 10"); // 50 frames after the wall: across, the bird away from the player on its left
		// Fifty-five frames after the wall, the bird moves only along x, by more than 0.05 in 10
		// frames, with type 2. The dog may move either way along x.
		Assert.True(bird.position.x > b.x + 0.05f && bird.position.y == b.y);
		Assert.Equal(2, Shown("animal_bird(Clone)", "type"));
		Assert.True(Mathf.Abs(dog.position.x - d.x) > 0.05f && dog.position.y == d.y);
	}

	[Fact]
	public void TimedAnimalGoalCountsDownStaysShutTillAllAreGatheredAndFailsAtZero () {
		Play(2);
		Assert.Equal(120, Shown("time_counter"));
		Do("wait 61");
		// From 120 the count reads 119 after 61 frames, so about 60 frames make one second.
		Assert.Equal(119, Shown("time_counter"));
		// The goal is entered before every animal is gathered, so the scene stays 04.game.
		Do("enter player goal_time_animal", "wait 40");
		Assert.Equal("04.game", Scene);
		// In this small stage the bird is never gathered, so within 200 frames the count runs out
		// and the scene turns to 09.game_over.
		PlayFile(1, "0,100,1,goal_time_animal,0,floor,1,wall,2,animal_bird\n1,1,1,1,1\n1,P,2,G,1\n1,1,1,1,1\n");
		Do("wait 200");
		Assert.Equal("09.game_over", Scene);
	}
}
