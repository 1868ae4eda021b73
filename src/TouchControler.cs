using UnityEngine;

/// <summary>
/// The on-screen joystick: the drag from where the press began moves the player.
/// </summary>
public class TouchControler : MonoBehaviour {

	public static TouchControler instance;
	// Off: GetMoveValue gives no movement. A new controller turns it back on.
	public static bool is_eneble_ = true;
	// z: the drag's angle in degrees, 0 right, 90 up.
	public static Vector3 icon_rot;

	public bool is_show_controler = false;
	public bool is_show_particle = true;
	public bool is_show_touch_effect = true;

	// Pixels of drag that make a full push.
	const float radius = 100f;
	static Vector2 move_value;
	Vector3 start_pos;
	bool is_touch;
	GameObject controler, particle, touch_effect;

	// Makes one when the scene has none.
	public static void Create () {
		if (FindObjectOfType<TouchControler>() == null) {
			new GameObject("TouchControler").AddComponent<TouchControler>();
		}
	}

	void Awake () {
		instance = this;
		is_eneble_ = true;
		controler = CreatePart("controler");
		particle = CreatePart("particle");
		touch_effect = CreatePart("touch_effect");
	}

	GameObject CreatePart (string part_name) {
		GameObject go = new GameObject(part_name);
		go.AddComponent<SpriteRenderer>();
		go.transform.parent = transform;
		return go;
	}

	void Update () {
		move_value = Vector2.zero;
		if (Input.GetMouseButton(0)) {
			if (Input.GetMouseButtonDown(0) || !is_touch) {
				start_pos = Input.mousePosition;
				is_touch = true;
			}
			Vector3 offset = Input.mousePosition - start_pos;
			move_value = new Vector2(offset.x / radius, offset.y / radius);
			// No drag yet: the last angle stays, so the player keeps facing its way.
			if (offset.x != 0 || offset.y != 0) {
				icon_rot.z = Mathf.Atan2(offset.y, offset.x) * Mathf.Rad2Deg;
			}
		} else {
			is_touch = false;
		}

		controler.SetActive(is_show_controler);
		particle.SetActive(is_show_particle);
		touch_effect.SetActive(is_show_touch_effect);
	}

	// About 1 a side at a full push; callers clamp.
	public static Vector2 GetMoveValue () {
		if (!is_eneble_) {
			return Vector2.zero;
		}
		return move_value;
	}
}
