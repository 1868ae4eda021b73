using UnityEngine;

public class ButtonUrl : MonoBehaviour {

	public string url = "none";

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnMouseDown()
	{
		// Opens url as set in the Inspector.
		Application.OpenURL(url);
	}
}
