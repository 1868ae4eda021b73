/*
 * Each click toggles the shared is_show flag and turns the sprite 180 degrees while hidden; Start
 * resets the flag to true.
 */
using UnityEngine;

public class item_show : MonoBehaviour {

	public static bool is_show = true;
	void Start () {
		is_show = true;
	}
	
	void OnMouseDown () {
		if(is_show){
			is_show = false;
			transform.eulerAngles = new Vector3( 0 , 0 , 180);
		}else{
			is_show = true;
			transform.eulerAngles = new Vector3( 0 , 0 , 0);
		}
	}
}
