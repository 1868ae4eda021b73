/*
 * Runs a stage scene. Start loads the save, sets up either a created TouchControler or the
 * in-scene Controler, and spawns the tutorial message for the upcoming stage. Update polls the
 * static is_failed and is_clear flags set elsewhere and handles each event once by clearing its
 * flag. Both paths stop the HP bar and the timer, show a logo, count toward an interstitial ad,
 * change scene and save. A clear also advances the saved stage before checking the server-bound
 * reward stages.
 */
using UnityEngine;

public class Game : MonoBehaviour {

	/// <summary>
	/// Static, so it is reached without an instance and survives scene loads; Start resets it for
	/// each stage.
	/// </summary>
	public static bool is_clear = false;

	public GameObject Controler;
	public static bool is_failed;

	/// <summary>
	/// true uses a freshly created TouchControler and hides Controler; false shows the in-scene
	/// Controler instead.
	/// </summary>
	public bool is_create_Controler = true;
	public GameObject interfaceCamera;

	// Use this for initialization
	void Start () {
		//セーブデータのロード
		SaveManager.DataLoad();

		if(is_create_Controler)
		{
			TouchControler.Create();
			FindObjectOfType<TouchControler>().is_show_controler = true;
			FindObjectOfType<TouchControler>().is_show_particle = false;
			FindObjectOfType<TouchControler>().is_show_touch_effect = false;

			Controler.SetActive (false);
		}
		else
		{
			Controler.SetActive(true);
		}

		// Without this reset, a flag left set by the previous stage would end this one at once.
		is_clear = false;
		is_failed = false;

		// The saved stage plus one picks the tutorial text, so a saved stage of 0 loads
		// "tutorial1".
		int stage = SaveManager.FindSaveData().current_stage + 1;

		GameObject message_obj = Instantiate(Resources.Load("Prefabs/story/MessageController"), Vector3.zero, Quaternion.identity) as GameObject;
		message_obj.SetActive(true);
		// It is parented to the interface camera before the local offset is set, so z 1.5 places
		// it in front of that camera.
		message_obj.transform.parent = interfaceCamera.transform;
		message_obj.transform.position = Vector3.zero;
		message_obj.transform.localPosition = new Vector3(0f, 0f, 1.5f);
		message_obj.GetComponent<MessageController>().readFileName = "tutorial" + stage.ToString();
	}
	
	// Update is called once per frame
	void Update () {
		//失敗
		if(is_failed)
		{
			// Cleared first so the failure branch runs only once.
			is_failed = false;

			//HPバーと制限時間の動作を止める
			player_hp.game_end = true;
			goal_timer.game_end = true;
			
			//プレイヤーの動作を止める
			Player.SetIsMove(false);
			Vector3 player_pos = FindObjectOfType<Player>().transform.position;
			player_pos.z = -4f;
			
			Instantiate(Resources.Load("Prefabs/inter_face/game_over_logo"));
			
			// This counter is shared by the fail and clear paths and kept across scenes.
			interstitial_cnt++;

			int cnt = 1;
			// On a parse failure TryParse writes 0 into cnt, so the default of 1 is put back.
			if(!int.TryParse(SylaRiaFramework.Server.GetBind("stage_trans_interstitial_cnt"), out cnt))
				cnt = 1;
			
			Debug.Log("interstitial:now_cnt=" + interstitial_cnt + "/server_cnt=" + cnt);
			
			// With a server value of 3, every third failure or clear requests an ad and resets the
			// count to 0.
			if(interstitial_cnt >= cnt)
			{
				Debug.Log ("show interstitial");
				interstitial_cnt = 0;
				InterstitialManager.ins.RequestInterStitial();
			}
			
			//ゲームオーバーシーンの呼び出し
			SceneChanger.ChangeScene("09.game_over");
			
			//セーブデータ等の保存
			SaveManager.DataSave();
		}
		
		//クリア
		if(is_clear)
		{
			//HPバーと制限時間の動作を止める
			player_hp.game_end = true;
			goal_timer.game_end = true;
			
			//クリアフラグを元に戻す
			is_clear = false;
			
			Vector3 player_pos = FindObjectOfType<Player>().transform.position;
			player_pos.z = -4f;
			
			//ゲームクリアパーティクルの生成
			Instantiate(Resources.Load("Prefabs/inter_face/clear_logo"));
			// The clear particle spawns at the player's x and y, with z forced to -4.
			Instantiate(Resources.Load("Prefabs/particle/clear_particle"), player_pos, Quaternion.identity);
			
			interstitial_cnt++;

			int cnt = 1;
			if(!int.TryParse(SylaRiaFramework.Server.GetBind("stage_trans_interstitial_cnt"), out cnt))
				cnt = 1;
			
			Debug.Log("interstitial:now_cnt=" + interstitial_cnt + "/server_cnt=" + cnt);
			
			if(interstitial_cnt >= cnt)
			{
				Debug.Log ("show interstitial");
				interstitial_cnt = 0;
				InterstitialManager.ins.RequestInterStitial();
			}

			// The stage is advanced before it is read, so clearing stage 4 compares 5 against the
			// campaign stages.
			SaveManager.AddCurrentStage(1);
			
			int current_stage = SaveManager.FindSaveData().current_stage;
			
			Debug.Log ("nowstage:" + current_stage);
			
			// A missing or unparsable stage notifies nothing.
			int notify_stage;
			//キャンペーンの通知
			if(int.TryParse(SylaRiaFramework.Server.GetBind("careward_stage"), out notify_stage) && notify_stage == current_stage)
			{
				CARewardCampaign.instance.NotifyPid(SylaRiaFramework.Server.GetBind("careward_pid"),
				                                    SylaRiaFramework.Server.GetBind("careward_cpi"));
			}
			
			if(int.TryParse(SylaRiaFramework.Server.GetBind("tapjoy_stage_cpe"), out notify_stage) && notify_stage == current_stage)
			{
				TapjoyLib.instance.NotifyPid(SylaRiaFramework.Server.GetBind("tapjoy_stage_cpe_id"));
			}
			
			//ゲームクリアの呼び出し
			SceneChanger.ChangeScene("05.result");
			
			//セーブデータ等の保存
			SaveManager.DataSave();
		}
	}

	/// <summary>
	/// Static, so the interstitial count carries over between stages.
	/// </summary>
	static int interstitial_cnt;
}
