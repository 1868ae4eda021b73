using UnityEngine;

public class view_map_bg : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        // Background shown only while the mini-map is open outside the menu.
        if (mini_map.is_active && !mini_map.is_menu)
        {
            transform.renderer.enabled = true;
        }
        else
        {
            transform.renderer.enabled = false;
        }
	}
}
