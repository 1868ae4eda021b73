/*
 * Shows object_animal.animal_max through the attached number_manager and refreshes it every frame.
 */
using UnityEngine;

public class animal_max : MonoBehaviour {
	
	
	void Start () {
	}

	void Update () {
		GetComponent<number_manager>().SetNumber(object_animal.animal_max);
	}
}
