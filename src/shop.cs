using UnityEngine;

public class shop : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Loads the save on entry and writes it back when the scene is destroyed.
		SaveManager.DataLoad();

		TouchControler.Create();
	}
	
	// Update is called once per frame
	void Update () {
	}

	void OnDestroy()
	{
		//セーブデータの保存
		SaveManager.DataSave();
	}
}
