/*
 * Animal goal with a countdown: it runs the shared goal_timer clock itself, fails the stage when
 * time runs out, and clears it when the player arrives after all animals are gathered.
 */
using UnityEngine;

public class goal_time_animal : MonoBehaviour {

    private int current_flame;
	// Use this for initialization
	void Start () {
        current_flame = 0;
        goal_timer.game_end = false;
	}
	
	// Update is called once per frame
	void Update () {
        if (!goal_timer.game_end)
        {
            current_flame++;
            // The counter reaches 61 before it resets, so each tick takes 61 frames.
            if (current_flame > 60)
            {
                current_flame = 0;
                goal_timer.current_time--;
                // With SetFinishTime(3), ticks give 2, 1, 0 and then -1, which clamps to 0 and
                // fails the stage, so failure comes on the fourth tick, about 244 frames.
                if (goal_timer.current_time < 0)
                {
                    goal_timer.current_time = 0;
                    goal_timer.game_end = true;
                    Game.is_failed = true;
                }
            }
        }
        if (object_animal.animal_max == object_animal.animal_current)
        {
            renderer.enabled = true;
        }
	}

    void OnTriggerEnter2D(Collider2D c)
    {
        if (c.gameObject.tag == "Player" && object_animal.is_all_get)
        {
            // Setting game_end here also stops the countdown.
            goal_timer.game_end = true;
            GameObject.Find("SoundManager").GetComponent<SoundManager>().PlayAudio(2);
            c.transform.position = this.transform.position;
            Player.SetIsMove(false);
            Game.is_clear = true;
        }
    }
    void OnDestroy()
    {
        // Zeroing the static time keeps a stale value out of the next stage.
        goal_timer.finish_time_ = 0;
        current_flame = 0;
    }
    public void SetFinishTime(int time)
    {
        goal_timer.finish_time_ = time;
        goal_timer.current_time = time;
    }
}
