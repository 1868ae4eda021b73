using UnityEngine;

public class clear_logo : MonoBehaviour {
	public Vector3 first_pos;
	public float target_pos;
	public float fall_speed;

	// Use this for initialization
	void Start () {
		transform.localPosition = first_pos;	
	}
	
	// Update is called once per frame
	void Update () {
		// Moves by fall_speed each frame while above the target, so fall_speed must be negative to
		// move down.
		if( transform.localPosition.y > target_pos){
			transform.localPosition += new Vector3( 0 , fall_speed , 0);
		}
	}
}
