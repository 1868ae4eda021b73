using UnityEngine;

public class Albam : MonoBehaviour {
	// Use this for initialization
	void Start () {
        // The album scene needs touch input before any button works.
        TouchControler.Create();
	}
}
