/*
 * OnClose removes the window by destroying its own game object.
 */
using UnityEngine;


public class WindowController : MonoBehaviour {
	
	private void OnClose(){
		Destroy(gameObject);
	}
}
