/*
 * Each click adds another copy of object_data, so repeated clicks make repeated copies.
 */
using UnityEngine;

public class create_object : MonoBehaviour {
	public GameObject object_data;
	

	void OnMouseDown () {
		Instantiate( object_data);
	}
}
