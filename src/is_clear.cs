/*
 * Shows this object's renderer at Start only when the saved clear_stage is exactly 47.
 */
using UnityEngine;

public class is_clear : MonoBehaviour {

	// Use this for initialization
	void Start () {
        if (SaveManager.FindSaveData().clear_stage == 47)
        {
            renderer.enabled = true;
        }
	}
}
