using UnityEngine;

// 画像を回転
public class SpriteRotation : MonoBehaviour {

	// 回転数
	public Vector3 value;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		// Adds value in degrees every frame, so the spin rate follows the frame rate.
		transform.eulerAngles += value;	
	}
}
