/*
 * Shows price_num through number_manager every frame; FindPriceNum returns the same value.
 */
using UnityEngine;

public class price : MonoBehaviour {
	public int price_num =0;
	
	void Start () {
		
	}
	
	void Update () {
		GetComponent<number_manager>().SetNumber(price_num);
		
	}
	public int FindPriceNum(){
		return price_num;
	}
}
