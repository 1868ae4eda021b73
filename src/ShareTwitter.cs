/*
 * Turns a sprite into a Twitter share button. Pressing it tints the sprite, builds the post text
 * and link from server binds, and posts them with a saved image for the current stage. The hover
 * flag set in OnMouseOver decides whether leaving or releasing restores the default tint.
 */
using UnityEngine;
public class ShareTwitter : MonoBehaviour {
	
	/* プロパティ */
	public Color defaultMouse;
	public Color downMouse;
	private bool onFlag;
	
	/* マウスイベント */
	/* マウスが押された時 */
	void OnMouseDown () {
		gameObject.GetComponent<SpriteRenderer>().color = downMouse;
		//twitter投稿
		string post_mesg = SylaRiaFramework.Server.GetBind ("share_text").Replace("%prod%",""+SaveManager.FindSaveData().current_stage);
		string post_url = SylaRiaFramework.Server.GetBind ("share_url");
		SylaRiaFramework.App.isPostBonus = true;
		int stage = SaveManager.FindSaveData().current_stage;
		// The stage is padded to three digits, so stage 7 gives share007.jpg inside the share
		// folder under the persistent data path.
		string path = string.Format(Application.persistentDataPath+"/share/share{0:D3}.jpg", stage);
		if (Application.loadedLevelName == "05.result") {
			path = string.Format(Application.persistentDataPath+"/share/share{0:D3}.jpg", stage);
			SocialConnector.PostMessage (SocialConnector.ServiceType.Twitter, post_mesg, post_url,path);
		} else {
			path = string.Format(Application.persistentDataPath+"/share/share{0:D3}.jpg", stage);
			SocialConnector.PostMessage (SocialConnector.ServiceType.Twitter, post_mesg, post_url,path);
		}
	}
	/* マウスが離れている時 */
	void OnMouseExit () {
		if(onFlag){
			onFlag=false;
			gameObject.GetComponent<SpriteRenderer>().color = defaultMouse;
		}
	}
	
	/* マウスが被さった時 */
	void OnMouseOver () {
		if(!onFlag){
			onFlag=true;
		}
	}
	
	/* マウスが離れた時 */
	void OnMouseUp () {
		if(onFlag){
			gameObject.GetComponent<SpriteRenderer>().color = defaultMouse;
		}
	}
}
