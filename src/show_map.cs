/*
 * Spends one map item to turn the mini map on while it is off; Start resets it to off.
 */
using UnityEngine;

public class show_map : MonoBehaviour {

	void Start () {
		mini_map.is_active = false;
	}
	
	void OnMouseDown () {
		if( SaveManager.FindSaveData().itme_map > 0 && !mini_map.is_active){
			mini_map.is_active = true;
			SaveManager.AddItemMap(-1);
		}
	}
}
