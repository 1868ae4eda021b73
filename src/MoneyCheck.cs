using UnityEngine;

/// <summary>
/// Cover over an album entry, moved far back once saved money reaches target_price.
/// </summary>
public class MoneyCheck : MonoBehaviour {

    public float show_pos_z = -0.2f;
    public int target_price;
    private Vector3 set_pos;
	// Use this for initialization
	void Start () {
        set_pos = transform.localPosition;
	}
	
	// Update is called once per frame
	void Update () {
        if (SaveManager.FindSaveData().money >= target_price)
        {
            // z -30 moves the cover out of view.
            set_pos.z = -30f;
        }
        else
        {
            set_pos.z = show_pos_z;
        }
        transform.localPosition = set_pos;
	}
}
