/*
 * Animal goal: it shows once every animal is counted, and when the player reaches it with
 * is_all_get set, it plays sound 2, stops the player and marks the stage clear.
 */
using UnityEngine;

public class goal_animal : MonoBehaviour {

	// Update is called once per frame
	void Update () {
        if (object_animal.animal_max == object_animal.animal_current)
        {
            renderer.enabled = true;
        }
        if (game_end){
            // After clearing, the player is pinned to the goal every frame.
            FindObjectOfType<Player>().transform.position = this.transform.position;
        }
	}

    private bool game_end = false;
    void OnTriggerEnter2D(Collider2D c)
    {
        if (c.gameObject.tag == "Player" && object_animal.is_all_get)
        {
            game_end = true;
            GameObject.Find("SoundManager").GetComponent<SoundManager>().PlayAudio(2);
            c.transform.position = this.transform.position;
            Player.SetIsMove(false);
            Game.is_clear = true;
        }
    }
}
