/*
 * Pressing this object deactivates the object assigned to menue_data.
 */
using UnityEngine;

public class menue_hide : MonoBehaviour {

	public GameObject menue_data;

	void OnMouseDown() {

		menue_data.SetActive (false);
	}

}
