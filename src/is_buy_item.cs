/*
 * Shop button sprite for the item chosen by foot_light_map (0 foot, 1 light, 2 map): it is active
 * while that item's saved count is below 100 and inactive at 100 or more. The check runs at Start
 * and again on each click.
 */
using UnityEngine;

public class is_buy_item : MonoBehaviour {
    public int foot_light_map;

    public Sprite active, not_active;
	// Use this for initialization
	void Start () {
        // can_buy is 1 when another can be bought.
        int can_buy = 0;
        // A selector outside 0 to 2 leaves can_buy at 0, so the button looks unbuyable.
        switch (foot_light_map)
        {
            case 0:
                // A count of 99 still allows buying; 100 or more does not.
                if (SaveManager.FindSaveData().item_foot < 100)
                {
                    can_buy = 1;
                }
                break;
            case 1:
                if (SaveManager.FindSaveData().item_light < 100)
                {
                    can_buy = 1;
                }
                break;
            case 2:
                if (SaveManager.FindSaveData().itme_map < 100)
                {
                    can_buy = 1;
                }
                break;
        }
        if (can_buy == 0)
        {
            gameObject.GetComponent<SpriteRenderer>().sprite = not_active;
        }
        else
        {
            gameObject.GetComponent<SpriteRenderer>().sprite = active;
        }
	}
	
	// Update is called once per frame
	void Update () {
        
	}

    void OnMouseDown()
    {
        // Repeating the Start check on click lets the sprite follow a count that changed after the
        // scene opened.
        int can_buy = 0;
        switch (foot_light_map)
        {
            case 0:
                if (SaveManager.FindSaveData().item_foot < 100)
                {
                    can_buy = 1;
                }
                break;
            case 1:
                if (SaveManager.FindSaveData().item_light < 100)
                {
                    can_buy = 1;
                }
                break;
            case 2:
                if (SaveManager.FindSaveData().itme_map < 100)
                {
                    can_buy = 1;
                }
                break;
        }
        if (can_buy == 0)
        {
            gameObject.GetComponent<SpriteRenderer>().sprite = not_active;
        }
        else
        {
            gameObject.GetComponent<SpriteRenderer>().sprite = active;
        }
    }
}
