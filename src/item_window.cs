/*
 * Eases the window toward show_position while item_show.is_show is false and toward hide_position
 * while it is true, closing 20% of the remaining gap each frame.
 */
using UnityEngine;

public class item_window : MonoBehaviour {
    public Vector3 show_position;
    public Vector3 hide_position;

	// Update is called once per frame
	void Update () {
        if (!item_show.is_show)
        {
            transform.localPosition += (show_position - transform.localPosition) * 0.2f;
        }
        else
        {
            transform.localPosition += (hide_position - transform.localPosition) * 0.2f;
        }
	}
}
