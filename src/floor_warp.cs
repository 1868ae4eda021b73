/*
 * Chains warp tiles into a loop: each warp gets an id in Start order, and touching one moves the
 * player to the warp with the next id, wrapping from the last to 0. The static is_warp and
 * before_id stop the player from bouncing straight back.
 */
using UnityEngine;

public class floor_warp : MonoBehaviour {

    public static int warp_count = 0;
    public static bool is_warp = false;

    public int id;

    private static int before_id;
	// Use this for initialization
	void Start () {
        Vector3 pos = transform.position;
        pos.z = 0.08f;
        transform.localPosition = pos;
        // Ids follow the order in which the warps start, so warp_count ends as the number of
        // warps.
        id = warp_count;
        warp_count++;
	}

    void OnDestroy()
    {
        // Destroying any warp resets the shared count and flag so the next stage numbers from 0.
        warp_count = 0;
        is_warp = false;
    }
    void OnTriggerEnter2D(Collider2D c)
    {
        if (c.gameObject.tag == "Player")
        {
            FindObjectOfType<char_icon_manager>().SetState(char_icon_manager.STATE.WARP, true);
            if (!is_warp)
            {
                for (int i = 0; ; i++)
                {
                    floor_warp obj = FindObjectsOfType<floor_warp>()[i];
                    if (obj == null)
                    {
                        GameObject.Find("SoundManager").GetComponent<SoundManager>().PlayAudio(3);
                        is_warp = true;
                        break;
                    }
                    // With three warps (ids 0, 1, 2, warp_count 3), entering 1 picks id 2 and
                    // entering 2 wraps to id 0.
                    if (obj.id == id + 1 || (id == (warp_count - 1) && obj.id == 0))
                    {
                        // The player is first placed on this warp, then WarpPos sends them to the
                        // target's x and y while they keep their own z.
                        FindObjectOfType<Player>().transform.position = this.transform.position;
                        GameObject.Find("SoundManager").GetComponent<SoundManager>().PlayAudio(3);
                        float set_z = c.transform.position.z;
                        Vector3 set_pos = obj.transform.position;
                        set_pos.z = set_z;
                        Player.WarpPos(set_pos);
                        is_warp = true;
                        // Leaving the source warp keeps is_warp set because its id equals
                        // before_id; only leaving the warp arrived at clears it, so arriving does
                        // not trigger a return trip.
                        before_id = id;
                        break;
                    }
                }
            }
        }
    }

    void OnTriggerExit2D(Collider2D c)
    {
        if (c.gameObject.tag == "Player")
        {
            if (id != before_id)
            {
                is_warp = false;
            }
        }
    }
}
