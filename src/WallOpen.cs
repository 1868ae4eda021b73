/*
 * On click, opens the CAReward wall or the Tapjoy offer wall based on the server's wall_mode bind;
 * any other value does nothing.
 */
using UnityEngine;

public class WallOpen : MonoBehaviour {

	void OnMouseDown () {
		if(SylaRiaFramework.Server.GetBind("wall_mode") == "careward"){
			CARewardWall.OpenWall();
		}else if(SylaRiaFramework.Server.GetBind("wall_mode") == "tapjoy"){
			TapjoyLib.instance.GetShowOffers();
		}
	}

}
