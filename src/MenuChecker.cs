/*
 * Numbers each menu object in the order its Start runs and, on a click, records that id as the
 * chosen menu while no menu is chosen yet.
 */
using UnityEngine;

public class MenuChecker : MonoBehaviour {
    public static int menu_num = 0;
    public static int current_menu;
    public static bool is_menu;
    private int my_id;

	// Use this for initialization
	void Start () {
        my_id = menu_num;
        menu_num++;
        is_menu = false;
	}
	
	// Update is called once per frame
	void Update () {
	}

    void OnDestroy()
    {
        // Resetting the shared counter lets the next scene number its menu objects from 0 again.
        menu_num = 0;
    }

    void OnMouseDown()
    {
        if (!is_menu)
        {
            current_menu = my_id;
            is_menu = true;
        }
    }
}
