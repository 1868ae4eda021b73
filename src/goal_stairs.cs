/*
 * Stair goal with no condition: touching it snaps the player to its centre, freezes them, plays
 * sound 2 and marks the stage clear.
 */
using UnityEngine;

public class goal_stairs : MonoBehaviour {

    private bool game_end = false;
    void Start()
    {
        game_end = false;
    }
    // Update is called once per frame
    void Update()
    {
        if (game_end)
        {
            // Once cleared, Update keeps putting the player back on the stairs so nothing moves
            // them off.
            FindObjectOfType<Player>().transform.position = this.transform.position;
        }
    }
    void OnTriggerEnter2D(Collider2D c)
    {
        if (c.gameObject.tag == "Player")
        {
            game_end = true;
            c.transform.position = this.transform.position;
            GameObject.Find("SoundManager").GetComponent<SoundManager>().PlayAudio(2);
            Player.SetIsMove(false);
            Game.is_clear = true;
        }
    }
}
