/*
 * On start, sets the SpriteRenderer of a mask object in the scene to color_mask at full opacity.
 */
using UnityEngine;

public class mask_black : MonoBehaviour {

	// マスクの色
	public Color color_mask = Color.black;

	// Use this for initialization
	void Start () {


		Object.FindObjectOfType<mask>().GetComponent<SpriteRenderer> ().color = new Color (color_mask.r, color_mask.g, color_mask.b, 1);
	}

}
