using UnityEngine;

/// <summary>
/// The opening movie: is_start plays it from the beginning for length seconds; then it ends and
/// goes back to where it was at Start (ReOpning brings it forward to play).
/// </summary>
public class movei : MonoBehaviour {

	public bool is_start;
	public float length = 5f;

	Vector3 first_pos;
	float timer;
	bool is_play;

	void Start () {
		first_pos = transform.position;
	}

	void Update () {
		if (is_start) {
			is_start = false;
			is_play = true;
			timer = 0f;
			Debug.Log("movie start");
		}
		if (!is_play) {
			return;
		}
		timer += Time.deltaTime;
		if (timer >= length) {
			is_play = false;
			transform.position = first_pos;
			Debug.Log("movie end");
		}
	}
}
