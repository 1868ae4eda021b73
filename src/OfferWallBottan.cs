using UnityEngine;

public class OfferWallBottan : MonoBehaviour {

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {

	}

	void OnMouseDown()
	{
		// Opens a fixed app list page.
		Application.OpenURL(@"http://www.app-list.example/app_link/app_list1.php");
	}
}
