/*
 * On start, once the saved clear_stage exceeds this object's clear_stage, loads Texture/ plus
 * sprite_name into its SpriteRenderer and deactivates its first child.
 */
using UnityEngine;

public class SpriteServer : MonoBehaviour {

	// ロードするスプライト
	public string sprite_name;
	public int clear_stage;

	// Use this for initialization
	void Start () {

		if (SaveManager.FindSaveData ().clear_stage > clear_stage) {
			gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Texture/" + sprite_name);

			// セールが適応された為、割引きテキストを消す。
			if (gameObject.transform.childCount != 0) {

				transform.GetChild (0).active = false;
			}
		}

	}
	
}
