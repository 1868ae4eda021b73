using UnityEngine;

public class BgColorChange : MonoBehaviour {
	public Color changeColor;


	void Start () {
		// Sets the main camera background once when the scene starts.
		Camera.main.backgroundColor = changeColor;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
