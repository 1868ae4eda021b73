/*
 * Pressing this object calls Util.CreateGameObject for the share_window prefab under its parent.
 */
using UnityEngine;
using SylaRiaFramework;

public class Share : MonoBehaviour {

	
	void OnMouseDown() {

        Util.CreateGameObject("Prefabs/ad/share_window", "share_window", this.transform.parent);

    }	

}
