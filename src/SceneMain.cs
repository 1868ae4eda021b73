/*
 * Fades the camera in from black on start and offers a mouse hit test against a given object.
 */
using UnityEngine;

public class SceneMain : MonoBehaviour {
	
	public float FadeInWaitTime;
	public float FadeInDelayTime;

	void Start () {
		CameraFade.StartAlphaFade( Color.black, true, FadeInWaitTime, FadeInDelayTime );
	}
	
	void Update () {
	
	}

	public static bool CollisionRayCast(GameObject go){
		Vector2 v = Input.mousePosition;
		v = Camera.main.ScreenToWorldPoint(v);
		// The ray is cast straight down from the cursor's world point, and the test succeeds only
		// if the first collider hit belongs to go.
		RaycastHit2D hit = Physics2D.Raycast(v,-Vector2.up);
		if(hit.collider != null && hit.collider.gameObject == go){
			return true;
		}
		return false;
	}
}
