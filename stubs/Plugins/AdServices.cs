// Stand-ins for the ad services the scripts call: the CAReward campaign and offer wall, the
// interstitials (AdMob's and the Zucks prefab's) and the banner. Plain stand-ins, not the SDKs;
// they print what they are asked.
using UnityEngine;

public class CARewardCampaign : MonoBehaviour {

	public static CARewardCampaign instance;

	void Awake(){
		instance = this;
	}

	public void NotifyPid(string pid, string cpi){
		Debug.Log("CARewardCampaign.NotifyPid: pid=" + pid + " cpi=" + cpi);
	}
}

public static class CARewardWall {
	public static void OpenWall(){
		Debug.Log("CARewardWall.OpenWall");
	}
}

public class InterstitialManager : MonoBehaviour {

	public static InterstitialManager ins;

	void Awake(){
		ins = this;
	}

	public void RequestInterStitial(){
		Debug.Log("InterstitialManager.RequestInterStitial");
	}
}

/// <summary>The component of the prefab Prefabs/Zucks/ZucksAdStartShowInterstitial: shows the interstitial once placed.</summary>
public class ZucksAdStartShowInterstitial : MonoBehaviour {
	void Start(){
		Debug.Log("ZucksAdStartShowInterstitial: the interstitial shows");
	}
}

public static class BannerManager {
	public static void Show(){
		Debug.Log("BannerManager.Show");
	}
	public static void Hide(){
		Debug.Log("BannerManager.Hide");
	}
}
