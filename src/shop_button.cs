/*
 * When the saved money covers price, buys one item: foot_light_map 0 buys a foot item, 1 a light
 * item and 2 a map item, and any other value buys nothing.
 */
using UnityEngine;

public class shop_button : MonoBehaviour {
	public int price;
	public int foot_light_map;

	void Start () {
	
	}
	
	void Update () {
	
	}
	void OnMouseDown () {
		if( SaveManager.FindSaveData().money >= price){



			switch( foot_light_map){
				case 0:
					// Each item is capped at 99. At the cap nothing is charged, because money is
					// deducted only together with an added item.
					if( SaveManager.FindSaveData().item_foot < 99){
						SaveManager.AddCurrentMoney(-price);
						SaveManager.AddItemFoot( 1 );
					}
					break;
				case 1:
					if( SaveManager.FindSaveData().item_light < 99){
						SaveManager.AddCurrentMoney(-price);
						SaveManager.AddItemLight( 1 );
					}				
					break;
				case 2:
					if( SaveManager.FindSaveData().itme_map < 99){
						SaveManager.AddCurrentMoney(-price);
						SaveManager.AddItemMap( 1 );
					}					
					break;
			default:
					break;
			}
			
		}

	}


}
