/*
 * Each click toggles a sprite between its starting local position and scale and the target pair,
 * and it eases toward whichever one is active.
 */
using UnityEngine;

public class SpriteBan : MonoBehaviour {
	public Vector3 target_position;
	public Vector3 target_scaling;
	public float ban_speed;
	
	private Vector3 first_position;
	private Vector3 first_scaling;
	private bool is_ban;

	// Use this for initialization
	void Start () {
		is_ban = false;
		first_position = transform.localPosition;
		first_scaling = transform.localScale;
	}
	
	// Update is called once per frame
	void Update () {
		if(!is_ban){
			// Each frame closes ban_speed of the remaining gap, so with ban_speed 0.1 a gap of 10
			// becomes 9, then 8.1; 0 freezes it and 1 snaps.
			transform.localPosition += ( first_position-transform.localPosition )*ban_speed;
			transform.localScale += ( first_scaling-transform.localScale )*ban_speed;
		}else{
			transform.localPosition += ( target_position-transform.localPosition )*ban_speed;
			transform.localScale += ( target_scaling-transform.localScale )*ban_speed;
		}	
	}

	void OnMouseDown () {
		is_ban = !is_ban;
	}
}
