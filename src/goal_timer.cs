/*
 * Plain timed goal: it counts the static current_time down and fails the stage below zero, and if
 * the player reaches it first, it stops the clock and clears the stage. The statics are shared
 * with goal_time_animal.
 */
using UnityEngine;

public class goal_timer : MonoBehaviour {

    public static int finish_time_;
    public static bool game_end = false;
    public static int current_time;

    private int current_flame;
	// Use this for initialization
	void Start () {
        current_flame = 0;
        game_end = false;
	}
	
	// Update is called once per frame
	void Update () {
        if (!game_end)
        {
            current_flame++;
            // One tick per 61 frames, because the counter must exceed 60 before it resets.
            if (current_flame > 60)
            {
                current_flame = 0;
                current_time--;
                // The player still gets a full tick at 0; failure comes only when the count would
                // go negative.
                if (current_time < 0)
                {
                    current_time = 0;
                    game_end = true;
                    Game.is_failed = true;
                }
            }
        }
	}
    void OnDestroy()
    {
        finish_time_ = 0;
        current_flame = 0;
    }

    public void SetFinishTime(int time){
        finish_time_ = time;
        // Both values start equal; only current_time counts down.
        current_time = time;
    }
    void OnTriggerEnter2D(Collider2D c)
    {
        if (c.gameObject.tag == "Player")
        {
            c.transform.position = this.transform.position;
            // game_end halts the countdown in Update, so a clear can no longer turn into a
            // failure.
            game_end = true;
            GameObject.Find("SoundManager").GetComponent<SoundManager>().PlayAudio(2);
            Player.SetIsMove(false);
            Game.is_clear = true;
        }
    }
}
