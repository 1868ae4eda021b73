using UnityEngine;

public class nend_icon : MonoBehaviour {

    // Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {

	    // ゲームシーン出ない場合はゲームオブジェクトを破棄
		if (Application.loadedLevelName != "04.game") {
			// Checked every frame, so the object is removed as soon as the loaded scene is not
			// "04.game".
			Destroy(gameObject);		
		}

	}
}
