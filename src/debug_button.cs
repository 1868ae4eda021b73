/*
 * The first click stops player movement and sets Game.is_clear; later clicks do nothing.
 */
using UnityEngine;

public class debug_button : MonoBehaviour {
	bool can_touch;
	void Start () {
		can_touch = true;
	}
	
	void OnMouseDown()
	{
		if(can_touch)
		{
			can_touch = false;
			Player.SetIsMove(false);
			Game.is_clear = true;
		}
	}
}
