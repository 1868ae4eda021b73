/*
 * On click, sends OnMouseDown to the object named object_name. It then shows a submit dialog with
 * caption and message, and the dialog's callback ignores the result.
 */
using UnityEngine;

public class object_active_name : MonoBehaviour {
	
	public string object_name;
	private static System.Action<bool> bd;
	public string caption = "チュートリアル";
	public string message = string.Empty;
	
	void OnMouseDown () {
		GameObject.Find (object_name).SendMessage ("OnMouseDown");
		GameObject.Find("DialogManager").GetComponent<DialogManager>().ShowSubmitDialog(caption, message, (b) => {
		});
	}
}
