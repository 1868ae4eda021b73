using UnityEngine;

public class item_map : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnTriggerEnter2D(Collider2D c)
    {
        // Any collider triggers the pickup.
        SaveManager.SetItemMap(1);
        Destroy(gameObject);
    }
}
