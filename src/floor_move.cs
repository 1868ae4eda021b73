/*
 * Conveyor floor turned by the rotation field: it pushes the player by move_value_ on entry and
 * again on every physics step while they stay, and it sets the SLIP icon on entry.
 */
using UnityEngine;

public class floor_move : MonoBehaviour {
    public float rotation;
    public Vector2 move_value_;
    void Start()
    {
        Vector3 pos = transform.position;
        pos.z = 0.08f;
        transform.localPosition = pos;
        transform.localEulerAngles = new Vector3(0, 0, rotation);
    }
    void OnTriggerEnter2D(Collider2D c)
    {
        if (c.gameObject.tag == "Player")
        {
            FindObjectOfType<char_icon_manager>().SetState(char_icon_manager.STATE.SLIP, true);
            // The push is applied on entry as well as in OnTriggerStay2D, so the first contact
            // step is not skipped.
            FindObjectOfType<Player>().AddVelocity(move_value_);
        }
    }
    void OnTriggerStay2D(Collider2D c)
    {
        if (c.gameObject.tag == "Player")
        {
            FindObjectOfType<Player>().AddVelocity(move_value_);
        }
    }
}
