using UnityEngine;

public class item_foot : MonoBehaviour {

	// Use this for initialization
	void Start () {
        
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// Any collider triggers the pickup, not only the player.
    /// </summary>
    void OnTriggerEnter2D(Collider2D c)
    {
        // Records ownership in the save data, then removes the pickup.
        SaveManager.SetItemFoot(1);
        Destroy(this.gameObject);
    }
}
