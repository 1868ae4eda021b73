/*
 * HP bar: Start takes the current HP as the maximum and scales x to current/max times 80. Once HP
 * drops below 0, it sets HP to 0.01 and fails the stage one time.
 */
using UnityEngine;

public class player_hp : MonoBehaviour {
    public static float current_hp = 0;
    private float max_hp;


    public static bool game_end;
    // Use this for initialization
    void Start()
    {
        game_end = false;
        // current_hp must already be set when Start runs, since it becomes the maximum.
        max_hp = current_hp;
    }
	// Update is called once per frame
	void Update () {
        Vector3 set_scale = transform.localScale;
        if (player_hp.current_hp < 0 && game_end == false)
        {
            player_hp.current_hp = 0.01f;
            Game.is_failed = true;
            game_end = true;
        }
        // With 30 of 60 HP, the bar's x scale is 40.
        set_scale.x = player_hp.current_hp / max_hp * 80;
        transform.localScale = set_scale;
	}
}
