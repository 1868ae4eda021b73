/*
 * General scene-change button. Releasing over it plays the optional click sound and, on the next
 * Update, changes to target_scene. For 02.select, 08.albam and 06.shop it first requests an
 * interstitial when the app allows one.
 */
using UnityEngine;


public class scene_button : MonoBehaviour {
	/* プロパティ */
	public string target_scene;
	public Sprite defaultMouse;
	public Sprite downMouse;
	public AudioClip audioClip;		// オーディオクリップ
	private AudioSource audioSource;	// オーディオソース
	private bool onFlag;
	private bool next;

	void Start () {
		audioSource = gameObject.GetComponent<AudioSource>();
		// The AudioSource is optional; without one the button works silently.
		if(audioSource!=null)	{
			audioSource.clip = audioClip;
		}
		onFlag = false;
		next=false;
	}
	
	void Update () {
		// An empty target_scene turns off the transition: next can be set but is never acted on.
		if(target_scene == string.Empty) return;
		
		if(next){
			// Cleared before changing scenes so that one release triggers one change.
			next = false;

			Debug.Log("");
			Debug.Log("SceneButton:"+target_scene);
			Debug.Log("");

			if(target_scene == "02.select" 
					|| target_scene == "08.albam"
					|| target_scene == "06.shop" ){
				// The interstitial is only requested here, and ChangeScene runs right after
				// whether or not one was requested.
				if(SylaRiaFramework.App.IsPageTransInterstitialShow()){
					InterstitialManager.ins.RequestInterStitial();
				}
			}
			SceneChanger.ChangeScene(target_scene);
		}
	}


	/* マウスが離れている時 */
	void OnMouseExit () {
		if(onFlag){
			onFlag=false;
			gameObject.GetComponent<SpriteRenderer>().sprite = defaultMouse;
		}
	}
	
	/* マウスが被さった時 */
	void OnMouseOver () {
		if(!onFlag){
			onFlag=true;
		}
	}
	
	/* マウスが押された時 */
	void OnMouseDown () {
		gameObject.GetComponent<SpriteRenderer>().sprite = downMouse;
	}
	
	/* マウスが離れた時 */
	void OnMouseUp () {
		if(onFlag){
			gameObject.GetComponent<SpriteRenderer>().sprite = defaultMouse;
			next=true;
			if(audioSource!=null)	{
				audioSource.PlayOneShot(audioClip);
			}
			
		}
	}
	
}
