using UnityEngine;
using System;

/// <summary>
/// Boot object "DialogManager": shows the game's dialogs and sends chips through the server.
/// A dialog is a child "Dialog" with TextMesh children "dialog_title" and "dialog_message" and one button a label.
/// </summary>
public class DialogManager : MonoBehaviour {

	public static DialogManager instance;

	string yes_label = "YES";
	string no_label = "NO";
	string submit_label = "OK";

	void Awake () {
		if (instance != null) {
			Destroy(this.gameObject);
			return;
		}
		instance = this;
		DontDestroyOnLoad(this.gameObject);
	}

	public void SetLabel (string yes, string no, string submit) {
		yes_label = yes;
		no_label = no;
		submit_label = submit;
	}

	public void ShowSubmitDialog (string title, string message, Action<bool> cb) {
		Transform dialog = CreateDialog(title, message);
		CreateButton(dialog, submit_label, 0f, true, cb);
	}

	public void ShowSubmitDialog (string message, Action<bool> cb) {
		ShowSubmitDialog(string.Empty, message, cb);
	}

	public void ShowSelectDialog (string message, Action<bool> cb) {
		Transform dialog = CreateDialog(string.Empty, message);
		CreateButton(dialog, yes_label, -1f, true, cb);
		CreateButton(dialog, no_label, 1f, false, cb);
	}

	// The server adds the chips; ServerToLocal tells the player what arrived.
	public void AddChip (int chip, string message) {
		Debug.Log("AddChip:" + chip + " " + message);
		StartCoroutine(ServerManager.instance.Renew(chip));
	}

	// Each dialog is its own object, so several may stack.
	Transform CreateDialog (string title, string message) {
		Debug.Log("Dialog:" + title + " " + message);
		Transform dialog = new GameObject("Dialog").transform;
		dialog.parent = transform;
		dialog.localPosition = Vector3.zero;
		CreateText(dialog, "dialog_title", title, 0f, 1f);
		CreateText(dialog, "dialog_message", message, 0f, 0f);
		return dialog;
	}

	GameObject CreateText (Transform dialog, string text_name, string text, float x, float y) {
		GameObject go = new GameObject(text_name);
		go.transform.parent = dialog;
		go.transform.localPosition = new Vector3(x, y, 0f);
		go.AddComponent<TextMesh>().text = text;
		return go;
	}

	void CreateButton (Transform dialog, string label, float x, bool result, Action<bool> cb) {
		GameObject go = CreateText(dialog, label, label, x, -1f);
		go.AddComponent<BoxCollider2D>();
		DialogButton button = go.AddComponent<DialogButton>();
		button.result = result;
		button.cb = cb;
	}
}

/// <summary>
/// A dialog button: a tap closes its dialog and answers true (yes, submit) or false (no).
/// </summary>
public class DialogButton : MonoBehaviour {

	public bool result;
	public Action<bool> cb;

	void OnMouseDown () {
		Destroy(transform.parent.gameObject);
		if (cb != null) {
			cb(result);
		}
	}
}
