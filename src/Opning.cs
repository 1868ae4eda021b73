using UnityEngine;

public class Opning : MonoBehaviour {

	// Use this for initialization
	void Start () {

		// Spawns the opening animation at the origin. This script does nothing else.
		Instantiate (Resources.Load ("Texture/Animations/Opening/opening_animation"), Vector3.zero, Quaternion.identity);
	}
	
	// Update is called once per frame
	void Update () {
	}
}
