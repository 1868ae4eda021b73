/*
 * Slides the object along local x each frame and, once it passes end_x, snaps it back to start_x
 * while keeping its starting y and z.
 */
using UnityEngine;

public class MoneyLight : MonoBehaviour {

    public Vector3 move_speed = new Vector3(0.01f, 0, 0);
    public float start_x = -4.5f;
    public float end_x = 6.68f;
    private Vector3 reset_pos;

	// Use this for initialization
	void Start () {
        reset_pos = transform.localPosition;
        reset_pos.x = start_x;
    }
	
	// Update is called once per frame
	void Update () {
        // At the default 0.01 per frame, the trip from -4.5 to 6.68 takes about 1118 frames.
        transform.localPosition += move_speed;
        if (transform.localPosition.x > end_x)
        {
            transform.localPosition = reset_pos;
        }
	}
}
