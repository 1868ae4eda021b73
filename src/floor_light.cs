/*
 * Dark floor that, on the player's entry, sets the mask's target to set_size and shows the DARK
 * icon.
 */
using UnityEngine;

public class floor_light : MonoBehaviour {
    public Vector3 set_size;

    private bool is_set;
    void Start()
    {
        Vector3 pos = transform.position;
        pos.z = 0.08f;
        transform.localPosition = pos;
        is_set = false;
    }

    void OnTriggerEnter2D(Collider2D c)
    {
        // is_set blocks a second entry from reapplying the size until OnTriggerExit2D clears it
        // when the player leaves.
        if (c.gameObject.tag == "Player" && !is_set)
        {
            is_set = true;
            FindObjectOfType<mask>().SetAtomization(set_size);
            FindObjectOfType<char_icon_manager>().SetState(char_icon_manager.STATE.DARK, true);
        }
    }
    void OnTriggerExit2D(Collider2D c)
    {
        if (c.gameObject.tag == "Player")
        {
            is_set = false;
        }
    }
}
