/*
 * Spends one foot item to turn floor.is_after_foot on, and Start resets that flag to false. A
 * click does nothing while the flag is already on or when no foot items are left.
 */
using UnityEngine;

public class after_foot : MonoBehaviour {

	void Start () {
		floor.is_after_foot = false;
	}

	void OnMouseDown () {
		if( SaveManager.FindSaveData().item_foot > 0 && !floor.is_after_foot){
			floor.is_after_foot = true;
			SaveManager.AddItemFoot(-1);
		}
	}
}
