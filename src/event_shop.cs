using UnityEngine;

/// <summary>
/// Adds 1650 chips every time this component starts.
/// </summary>
public class event_shop : MonoBehaviour {

	// Use this for initialization
	void Start () {

        // チップ付与
		SaveManager.AddCurrentMoney(1650);
	
	}

}
