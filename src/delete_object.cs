/*
 * Destroys the referenced object_data on click, not this button's own object.
 */
using UnityEngine;

public class delete_object : MonoBehaviour {
	public GameObject object_data;

	void OnMouseDown () {
		Destroy(object_data);
	}
}
