/*
 * Shows the saved money through number_manager and re-reads it every frame.
 */
using UnityEngine;


public class money : MonoBehaviour {
	
	void Start () {
		
	}
	
	void Update () {
		GetComponent<number_manager>().SetNumber(SaveManager.FindSaveData().money);
	}
}
