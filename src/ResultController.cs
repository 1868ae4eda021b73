/*
 * On start, stores itself as instance and fetches the Android UnityPlayer class and current
 * activity. When the server's admode bind is "1", it shows a first-review prompt once. Mode "1"
 * shows a submit dialog and mode "0" a yes/no dialog. Opening the review URL through either one
 * starts LateGetPoint, which adds the server's reviewpoint chips through DialogManager. Share
 * passes text and a url on to Intent.Share.
 */
using UnityEngine;
using System.Collections;
using SylaRiaFramework;

public class ResultController : MonoBehaviour {

	// Use this for initialization
	void Start () {

		Singleton();

		// snsインテントをとる。
		Debug.Log("get unity player");
		// The player class and current activity are kept in static fields shared by every
		// instance.
		unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");

		Debug.Log ("get current activity");
		currentActivity = unityPlayer.GetStatic<AndroidJavaObject> ("currentActivity");

        if (Server.GetBind("admode")=="1") {
          
            // The key is written before any dialog shows, so the prompt appears at most once while
            // the saved PlayerPrefs last.
            if(!PlayerPrefs.HasKey("first_review_popup"))
            {
                PlayerPrefs.SetInt("first_review_popup", 1);

                if (Server.GetBind("first_review_popup_mode")=="1")
                {
                    DialogManager.instance.SetLabel("YES", "NO","CLOSE");
                    // This dialog's callback opens the review URL whatever res holds.
                    DialogManager.instance.ShowSubmitDialog(Server.GetBind("first_reviewPointMes"), delegate (bool res) {

                        Application.OpenURL(Server.GetBind("review_url"));
                        StartCoroutine(LateGetPoint());
                    });
                }
                else if (Server.GetBind("first_review_popup_mode") == "0")
                {
                    DialogManager.instance.SetLabel("YES", "NO","CLOSE");
                    DialogManager.instance.ShowSelectDialog(Server.GetBind("first_reviewPointMes"), delegate (bool res)
                    {
                        if (res)
                        {
                            Application.OpenURL(Server.GetBind("review_url"));
                            StartCoroutine(LateGetPoint());
                        }
                    });
                }
            }
        }
                
    }

    IEnumerator LateGetPoint()
    {
        yield return new WaitForSeconds(1);
        int getchip = 0;
        // An unparsable reviewpoint value adds 0 chips.
        int.TryParse(Server.GetBind("reviewpoint"), out getchip);

        DialogManager.instance.AddChip(getchip, string.Format("{0}P get!", getchip));

    }

	// シェアする
	public void Share(string text, string url) {

		Intent.Share (text, url);
	}

	// スクリプトの設定
	public static ResultController instance;


	private static AndroidJavaObject unityPlayer;
	private static AndroidJavaObject currentActivity;

    public string url = "market://details?id=jp.co.sylaria.labyrinth";

    // Singleton生成
    void Singleton() {
		
		// 既に存在する場合
		if (instance == this) {
			Destroy (gameObject);
			return;
		} else {
            // 現在の情報に更新
            instance = this;
		}

	}
}
