/*
 * Toggles the shop object, copies its state into the mini map's menu flag and is_shop_menu, and
 * flips touch control. Clicks are ignored once menue_button has set is_retry.
 */
using UnityEngine;

public class show_shop_button : MonoBehaviour {
	public GameObject object_data;

	public static bool is_shop_menu = false;
	void Start () {
		is_shop_menu = false;
	}
	
	void OnMouseDown () {
		if (!menue_button.is_retry) {
			object_data.active = !object_data.active;
			mini_map.is_menu = object_data.active;
			TouchControler.is_eneble_=!TouchControler.is_eneble_;
			is_shop_menu = object_data.active;
		}
	}

}
