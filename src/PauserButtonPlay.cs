using UnityEngine;

public class PauserButtonPlay : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	void OnMouseDown(){
		// Only resumes; PauserButtonPause.Update sees the cleared flag and destroys the overlay.
		Pauser.Resume ();
	}
}
