using UnityEngine;

public class RotateBehaviour : MonoBehaviour {

	public Vector3 RotationAmount;

	// Use this for initialization
	void Start () 
	{
	    
	}
	
	// Update is called once per frame
	void Update () {
	    // RotationAmount is degrees per second, e.g. (0,90,0) turns a quarter turn each second.
	    this.transform.Rotate( this.RotationAmount * Time.deltaTime );
	}
}
