/*
 * Lit floor that, on entry, remembers the mask's current target size, sets it to set_size and
 * shows the BRIGHT icon; on exit it restores the remembered size.
 */
using UnityEngine;

public class floor_on_light : MonoBehaviour {
    public Vector3 set_size;

    private Vector3 old_size;
    void Start()
    {
        Vector3 pos = transform.position;
        pos.z = 0.08f;
        transform.localPosition = pos;
    }
    void OnTriggerEnter2D(Collider2D c)
    {
        if (c.gameObject.tag == "Player")
        {
            // old_size must be read before SetAtomization changes the target, or exit would have
            // nothing to put back.
            old_size = FindObjectOfType<mask>().target_size;
            FindObjectOfType<mask>().SetAtomization(set_size);
            FindObjectOfType<char_icon_manager>().SetState(char_icon_manager.STATE.BRIGHT, true);
        }
    }
    void OnTriggerExit2D(Collider2D c)
    {
        if (c.gameObject.tag == "Player")
        {
            FindObjectOfType<mask>().SetAtomization(old_size);
        }
    }
}
