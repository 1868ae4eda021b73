/*
 * Mini-map camera centred on the stage: it sizes itself at Start, then stays at depth -2, behind
 * the view, until is_active is set with no menu open, when depth 0 brings it forward.
 */
using UnityEngine;

public class mini_map : MonoBehaviour {

    public static bool is_active = false;
    public static bool is_menu;
	// Use this for initialization
	void Start () {
        is_menu = false;

        //camera
        transform.position = StageLeader.center_pos;
        transform.position -= new Vector3(0.5f, -0.5f, 0.0f);
        // The size takes the larger of x and -y; a centre of (5.5, -8.5) becomes (5, -8) after the
        // offset, giving size 8.
        if (transform.position.x >= transform.position.y * -1)
        {
            camera.orthographicSize = transform.position.x;
        }
        else
        {
            camera.orthographicSize = transform.position.y * -1;
        }

        //depth
        camera.depth = -2.0f;
	}
	
	// Update is called once per frame
	void Update () {
        if (is_active && !is_menu)
        {
            camera.depth = 0.0f;
        }
        else
        {
            camera.depth = -2.0f;
        }
	}
}
