/*
 * Loads the save, creates the touch controller, and counts result-scene entries in a static
 * counter. With a threshold of 1, each entry resets the counter and spawns the interstitial
 * prefab. The save is written when the object is destroyed.
 */
using UnityEngine;

public class Result : MonoBehaviour {

	// Use this for initialization
	void Start () {
		SaveManager.DataLoad();
		TouchControler.Create();

		int clear = SaveManager.FindSaveData().clear_stage;

		interstitialCnt++;

		if(interstitialCnt >= 1)
		{
			interstitialCnt = 0;
			Instantiate(Resources.Load("Prefabs/Zucks/ZucksAdStartShowInterstitial"), Vector3.zero, Quaternion.identity);
		}
	}
	
	void OnDestroy()
	{
		//セーブデータの保存
		SaveManager.DataSave();
	}

	public static int interstitialCnt = 0;
}
