/*
 * Sets isClick on each mouse press; the story controllers poll and clear it.
 */
using UnityEngine;

public class MessageBox : MonoBehaviour {

	public bool isClick;
	public int framer;
	public int frame = 1;

	void Start() {
		isClick = false;
	}

	void Update() {
	}

	void OnMouseDown() {

		isClick = true;
		framer = 0;
	}
}
