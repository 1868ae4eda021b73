using UnityEngine;

/// <summary>
/// Scrolling text that jumps back to x 23 after passing -3.3.
/// </summary>
public class RollText : MonoBehaviour {
    public Vector3 move_value = new Vector3(-0.01f, 0, 0);
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        transform.localPosition += move_value;

        if (transform.localPosition.x < -3.3f)
        {
            Vector3 set_pos = transform.localPosition;
            set_pos.x = 23f;
            transform.localPosition = set_pos;
        }
	}
}
