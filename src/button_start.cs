/*
 * Start-screen button that swaps sprites for hover, press and release, and loads the 02.select
 * scene on the frame after a release over it.
 */
using UnityEngine;

public class button_start : MonoBehaviour {
	
	/* プロパティ */
	public Sprite defaultMouse;
	public Sprite onMouse;
	public Sprite downMouse;
	private bool onFlag;
	private bool next;
	
	void Start () {
		onFlag = false;
		next=false;
	}
	
	void Update () {
		if(next){
			Application.LoadLevel("02.select");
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
			gameObject.GetComponent<SpriteRenderer>().sprite = onMouse;
		}
	}
	
	/* マウスが押された時 */
	void OnMouseDown () {
		gameObject.GetComponent<SpriteRenderer>().sprite = downMouse;
	}
	
	/* マウスが離れた時 */
	void OnMouseUp () {
		if(onFlag){
			gameObject.GetComponent<SpriteRenderer>().sprite = onMouse;
			// A release only starts the load if the pointer is still over the button, because
			// OnMouseExit clears onFlag.
			next=true;
		}
	}
	
}
