/*
 * Eases the x position toward the target_pos_x entry for team_mover.move_count, closing 20% of the
 * gap each frame, so a gap of 10 becomes 8.
 */
using UnityEngine;

public class move_cursol : MonoBehaviour {
	public float[] target_pos_x;
	void Start () {
	}
	void Update () {
		Vector3 pos = transform.localPosition;
		pos.x = target_pos_x[team_mover.move_count];
		transform.localPosition += ( pos - transform.localPosition)*0.2f;
	}
}
