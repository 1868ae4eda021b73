/*
 * Opens the menu object unless the shop menu is open. Opening it disables touch control and sets
 * the mini map's menu flag and is_retry, which blocks show_shop_button.
 */
using UnityEngine;

public class menue_button : MonoBehaviour {
	public GameObject create_data;

	public static bool is_retry = false;
	void Start () {
		is_retry = false;
	}
	void OnMouseDown () {
		if( !show_shop_button.is_shop_menu ){
			TouchControler.is_eneble_ = false;
			create_data.SetActive(true);
			mini_map.is_menu = true;
			is_retry = true;
			if( create_data.activeSelf){
				return;
			}			
		}

	}

}
