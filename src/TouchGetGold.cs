/*
 * On click, creates a share window under this object's parent when the server bind admode is "0",
 * and a get-gold window for any other value.
 */
using UnityEngine;
using System.Xml.Serialization;

public class TouchGetGold : MonoBehaviour {
	
	void OnMouseDown () {
		if (SylaRiaFramework.Server.GetBind ("admode") == "0") {
			SylaRiaFramework.Util.CreateGameObject ("Prefabs/ad/share_window", "share_window",transform.parent);
		} else {
			SylaRiaFramework.Util.CreateGameObject ("Prefabs/ad/get_gold_window", "get_gold_window",transform.parent);
		}
	}

}
