using UnityEngine;

public class Title : MonoBehaviour {

	// Use this for initialization
	void Start () {
		//セーブデータのロード
		SaveManager.DataLoad();

		TouchControler.Create();

	}

	void OnDestroy()
	{
		//セーブデータの保存
		SaveManager.DataSave();
	}

	void OnApplicationPause(bool pause)
	{

	}
}
