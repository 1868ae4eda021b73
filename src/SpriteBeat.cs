using UnityEngine;

/// <summary>
/// Pulses the scale between beat_min and beat_max, checking only the x component of localScale to
/// decide when to reverse.
/// </summary>
public class SpriteBeat : MonoBehaviour {

	// 最大値
	public float beat_max;
	// 最小値
	public float beat_min;

	// 変化値
	public Vector3 beat_speed;

	// 拡大
	bool is_atomization;

	// Use this for initialization
	void Start () {
		is_atomization = true;
	}
	
	// Update is called once per frame
	void Update () {

		// 拡大の場合
		if (is_atomization)	{

			// 最大値に達していない場合
			if (transform.localScale.x < beat_max) {
				// The whole beat_speed vector is added, so y and z grow at their own rates while x
				// alone sets the turning point.
				transform.localScale += beat_speed;

				// 最大値に達した場合
			} else {
				is_atomization = false;
			}

			// 縮小の場合
		} else {

			// 最小値に達していない場合
			if (transform.localScale.x > beat_min) {
				// Shrinks until x drops to beat_min; a zero beat_speed would leave the scale stuck
				// in one phase.
				transform.localScale -= beat_speed;

				// 最小値に達した場合
			} else {
				is_atomization = true;
			}
		}
	
	}
}
