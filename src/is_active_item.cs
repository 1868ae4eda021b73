/*
 * At Start, picks the item by foot_light_map (0 foot, 1 light, 2 map) and shows the active sprite
 * if its saved count is nonzero, else the inactive one.
 */
using UnityEngine;

public class is_active_item : MonoBehaviour {
    
    public int foot_light_map;

    public Sprite active, not_active;
	// Use this for initialization
	void Start () {
        int current_item = 0;
        // Any other selector leaves current_item at 0, so the inactive sprite shows.
        switch (foot_light_map)
        {
            case 0:
                current_item = SaveManager.FindSaveData().item_foot;
                break;
            case 1:
                current_item = SaveManager.FindSaveData().item_light;
                break;
            case 2:
                current_item = SaveManager.FindSaveData().itme_map;
                break;
        }
        if (current_item == 0)
        {
            gameObject.GetComponent<SpriteRenderer>().sprite = not_active;
        }
        else
        {
            gameObject.GetComponent<SpriteRenderer>().sprite = active;
        }
	}
	
}
