/*
 * Opens the Android share screen with a text-and-link message, then pays a share bonus through a
 * rate limit checked against server time. The public Intent methods forward to private ones that
 * build a SEND intent. The Facebook and Twitter variants then report "OK" to the SNSManager
 * singleton. It asks ServerManager.limitCallShare for permission and, when that is granted and
 * App.isPostBonus is set, adds the chip amount bound to that site's key.
 */
using UnityEngine;
using IgaworksUnityAOS;

public static class Intent
{
	/// <summary>
	/// Resolved once, when Intent is first used, and kept for every later share, so it refers to
	/// the activity that was current at that moment.
	/// </summary>
	static AndroidJavaObject unityPlayer	=
		new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
	static AndroidJavaObject currentActivity	=
        unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");

	/// <summary> 共有画面用メソッド </summary>
    private static void share(string text, string url)
	{
		// Text and URL are joined with no separator, so any spacing must already be part of one of
		// them.
		AndroidJavaObject intentObject = new AndroidJavaObject("android.content.Intent", new object[]{"android.intent.action.SEND"});

		// 文章とURL（文章の末尾に自動でURLが付加されます）
		intentObject.Call<AndroidJavaObject>("putExtra",
		                                     new object[]{"android.intent.extra.TEXT", text + url});

		// 投稿タイプ
		intentObject.Call<AndroidJavaObject>("setType", new object[]{"text/plain"});

		currentActivity.Call("startActivity", new object[]{intentObject});

		// Releases the Java-side reference; the started activity has already received the intent.
		intentObject.Dispose();
	}
	/// <summary> 共有画面用メソッド </summary>
    private static void onPostToFacebook(string text, string url, string imagePath)
    {
        share(text, url);
        Debug.Log("post to Facebook : " + text + "," + url);
        // "OK" is reported as soon as the share screen is launched, whether or not the user
        // finishes posting, so the bonus path runs on every call.
        SNSManager.instance.OnPostFacebook("OK");
    }
	/// <summary> 共有画面用メソッド </summary>
    private static void onPostToTwitter(string text, string url, string imagePath)
    {
        share(text, url);
        Debug.Log("post to Twitter : " + text + "," + url);
        SNSManager.instance.OnPostTwitter("OK");
    }

	/// <summary> 共有画面呼出用メソッド </summary>
    public static void Share(string text, string url)
    {
        share(text, url);
    }
	/// <summary> 共有画面呼出用メソッド </summary>
    public static void OnPostToFacebook(string text, string url, string imagePath)
    {
        onPostToFacebook(text, url, imagePath);
    }
	/// <summary> 共有画面呼出用メソッド </summary>
    public static void OnPostToTwitter(string text, string url, string imagePath)
    {
        onPostToTwitter(text, url, imagePath);
    }
}

public class SNSManager : MonoBehaviour {
	
	/// <summary>
	/// Shared by both callbacks and reset before each parse. TryParse also leaves it 0 when the
	/// bound value is missing or not a number, and the award then still runs with "0P get!".
	/// </summary>
	int getChip;
	
	public static SNSManager instance;

	void Awake(){
		if (instance != null)
		{
			//すでに同じシーンにScriptが存在する場合にはこのインスタンスを消す
			// 本来は、Destroy(instance.gameObject) だと、きちんとインスタンスが消えます(標準では)
			Destroy (this.gameObject);
			return;
		}
		instance = this;

		//全体管理
		GameObject.DontDestroyOnLoad(this.gameObject);
	}

    public void OnPostFacebook(string status)
    {
        if (status == "OK")
        {
			// The reward runs inside the callback, only when both the server time lookup and the
			// rate limit pass; limitCallShare invokes it before storing the new count.
			StartCoroutine(ServerManager.instance.limitCallShare((bool resLimitCallShare) => {
				if(resLimitCallShare){
		            Debug.Log("OnPostFacebook OK");
					if(SylaRiaFramework.App.isPostBonus){
						getChip = 0;
						int.TryParse(SylaRiaFramework.Server.GetBind("sharepoint_facebook"), out getChip);
			            DialogManager.instance.AddChip(getChip, string.Format("{0}P get!", getChip));
					}
					// Cleared on every granted share, with or without a payout, so one setting of
					// the flag pays at most once; refused shares leave it set.
					SylaRiaFramework.App.isPostBonus = false;
				}
			}));
        }
        else if (status == "Cancel")
        {
            Debug.Log("OnPostFacebook Cancel");
        }
        else
        {
            Debug.Log("OnPostFacebook NotFound");
        }
    }
    /// <summary>
    /// Same flow as OnPostFacebook, reading the twitter bind key instead.
    /// </summary>
    public void OnPostTwitter(string status)
    {
        if (status == "OK")
        {
			StartCoroutine(ServerManager.instance.limitCallShare((bool resLimitCallShare) => {
				if(resLimitCallShare){
		            Debug.Log("OnPostTwitter OK");
					if(SylaRiaFramework.App.isPostBonus){
						getChip = 0;
						int.TryParse(SylaRiaFramework.Server.GetBind("sharepoint_twitter"), out getChip);
			            DialogManager.instance.AddChip(getChip, string.Format("{0}P get!", getChip));
					}
					SylaRiaFramework.App.isPostBonus = false;
				}
			}));
        }
        else if (status == "Cancel")
        {
            Debug.Log("OnPostTwitter Cancel");
        }
        else
        {
            Debug.Log("OnPostTwitter NotFound");
        }
    }
}
