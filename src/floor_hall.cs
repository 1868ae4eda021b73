/*
 * When the player enters, sets the shared is_hall flag, plays sound 4, records a reset position,
 * shows the hole, sets the HOLE icon and pulls the player to its centre.
 */
using UnityEngine;
public class floor_hall : MonoBehaviour {
    public static bool is_hall = false;
    void OnDestroy()
    {
        // Clearing on destroy keeps the static flag from carrying into the next stage.
        is_hall = false;
    }
    void OnTriggerEnter2D(Collider2D c)
    {
        if(c.tag == "Player"){
            is_hall = true;
            GameObject.Find("SoundManager").GetComponent<SoundManager>().PlayAudio(4);
            Player.SetResetPos();
            renderer.enabled = true;
            FindObjectOfType<char_icon_manager>().SetState(char_icon_manager.STATE.HOLE, true);
            FindObjectOfType<Player>().transform.position = this.transform.position;
        }
    }
}
