/*
 * Spends one light item to start the mask's atomization at (5.5, 5.5, 0), but only when a light
 * item is owned and no atomization is running.
 */
using UnityEngine;

public class delete_shadow : MonoBehaviour {

	void OnMouseDown () {
		if( SaveManager.FindSaveData().item_light>0 && !FindObjectOfType<mask>().IsAtomization()){
			FindObjectOfType<mask>().SetAtomization( new Vector3( 5.5f , 5.5f , 0 ));
			SaveManager.AddItemLight(-1);
		}

	}
}
