/*
 * Quit button: a release over it plays the click sound, and the next Update calls
 * Application.Quit.
 */
using UnityEngine;

public class scene_finish : MonoBehaviour {
	
	/* プロパティ */
	public Sprite defaultMouse;
	public Sprite downMouse;
	private bool onFlag;
	private bool next;

	public AudioClip audioClip;		// オーディオクリップ
	private AudioSource audioSource;	// オーディオソース
	
	void Start () {
		audioSource = gameObject.GetComponent<AudioSource>();
		// An AudioSource must be on the same object, because Start and OnMouseUp use it without
		// checking.
		audioSource.clip = audioClip;
		onFlag = false;
		next=false;
	}
	
	void Update () {
		if(next){
			Application.Quit();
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
		// A release counts only if the pointer has not left the button since entering it, because
		// OnMouseExit clears onFlag.
		if(onFlag){
			gameObject.GetComponent<SpriteRenderer>().sprite = defaultMouse;
			next=true;
			audioSource.PlayOneShot (audioClip);

		}
	}

}
