using UnityEngine;

/// <summary>
/// Moves back and forth from the start position, reversing direction every max_flame frames.
/// </summary>
public class SpriteRound : MonoBehaviour {

	public int max_flame;
	public Vector3 add_value;

	int current_flame;
	int round;
	Vector3 start_position;

	Vector3 offset_position;

	// Use this for initialization
	void Start () {

		current_flame = 0;
		round = 1;
		offset_position = Vector3.zero;

		start_position = transform.localPosition;
	
	}
	
	// Update is called once per frame
	void Update () {
	
		// フレーム数の更新
		current_flame += 1;

		// フレーム数を超えると初期化と決められた移動方向に更新する
		if (current_flame == max_flame) {
			current_flame = 0;
			// Flipping the sign makes the next max_flame frames undo the drift, so it returns to
			// start_position.
			round *= -1;
		}

		// 座標を設定する
		offset_position += add_value * round;
		transform.localPosition = start_position + offset_position;
	}
}
