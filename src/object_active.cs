/*
 * Each click toggles object_data, copies its new state into mini_map.is_menu and flips the touch
 * control's enable flag.
 */
using UnityEngine;

public class object_active : MonoBehaviour {
	
	public GameObject object_data;
	
	void OnMouseDown () {
		object_data.active = !object_data.active;
		mini_map.is_menu = object_data.active;
		TouchControler.is_eneble_=!TouchControler.is_eneble_;
	}
}
