using UnityEngine;

public class SizeChenger : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Stretches x by 10% and overwrites any scale set in the editor.
		transform.localScale = new Vector3(1.1f,1,1);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
