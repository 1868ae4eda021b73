/*
 * Ice floor that drives the player's static slip settings: while the player is inside, they slip
 * with this tile's slip_value and movement flag, and leaving stops slipping.
 */
using UnityEngine;

public class floor_slip : MonoBehaviour {
    public bool is_move = false;
    public float slip_value = 0.9f;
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
            Player.is_slip = true;
        }
    }
    void OnTriggerStay2D(Collider2D c)
    {
        if (c.gameObject.tag == "Player")
        {
            Player.is_slip = true;
            // Stay rewrites all three values each step, so when tiles overlap, the last one to
            // report sets them.
            Player.is_move = is_move;
            Player.slip_value = slip_value;
        }
    }

    void OnTriggerExit2D(Collider2D c)
    {
        if (c.gameObject.tag == "Player")
        {
            // Exit always re-enables movement, whatever this tile's is_move was.
            Player.is_slip = false;
            Player.is_move = true;
        }
    }
}
