using UnityEngine;

// 指定したゲームオブジェクトに追跡する
public class SpriteChase : MonoBehaviour {

	// 追跡するオブジェクトの名前
	public string target_object_name = "player";

	// ターゲットからの座標
	public Vector3 offset_position;

	// 追従を有効にするか
	bool is_chase = false;

	// Use this for initialization
	void Start () {

		is_chase = true;
	}
	
	// Update is called once per frame
	void Update () {

		if (is_chase) {
			// Looked up by name every frame; if no object has that name, target is null and the
			// next line throws.
			GameObject target = GameObject.Find (target_object_name);
			Vector3 tpos = target.transform.position;

			tpos.x += offset_position.x;
			tpos.y += offset_position.y;
			tpos.z += offset_position.z;

			// 位置の座標を追加する
			transform.position = tpos;
		} else {
			// With chasing off, the sprite is parked at z = 100 rather than hidden.
			transform.position = new Vector3(0f,0f,100f);
		}
	
	}


	// 追従フラグ
	public void SetChase(bool flag) {

		// Takes effect on the next Update.
		is_chase = flag;
	}
}
