using UnityEngine;

public class GameCamera : MonoBehaviour {


	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
		//----- カメラをプレイヤーのx座標と同じにする -----
		GameObject player = GameObject.Find("player");

		// The player is found by name every frame. If none exists this throws.
		transform.position = player.transform.position;



		//----- カメラの位置を下にずらしてプレイヤーを上部にずらす -----
		transform.position = new Vector3(transform.position.x, transform.position.y - 2.5f, -10f);
	}


}
