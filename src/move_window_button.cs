using UnityEngine;

public class move_window_button : MonoBehaviour {
	public Vector2 vector;
	public int max_move = 3;
	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
	}
	void OnMouseDown () {
		// Passes this button's direction and move limit to the team mover.
		team_mover.SetVector( vector , max_move);
	}
}
