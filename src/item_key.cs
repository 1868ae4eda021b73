using UnityEngine;

public class item_key : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

	}

    /// <summary>
    /// Any collider touching the key unlocks the door.
    /// </summary>
    void OnTriggerEnter2D(Collider2D c)
    {
        goal_key.UnlockDoor();
        Destroy(this.gameObject);
    }
}
