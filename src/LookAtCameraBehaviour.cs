using UnityEngine;

public class LookAtCameraBehaviour : MonoBehaviour {

	// Use this for initialization
	void Start () 
	{
	    
	}
	
	// Update is called once per frame
	void Update () 
	{
	    // Camera.current is set only while a camera renders, so frames without one are skipped.
	    if ( Camera.current == null )
        {
            return;
        }

        // Keeping this object's own y limits the turn to the vertical axis.
        this.transform.LookAt( new Vector3(Camera.current.transform.position.x, this.transform.position.y, Camera.current.transform.position.z ) );
	}
}
