// Stand-in for the Tapjoy SDK (namespace TapjoyUnity): a plain stand-in, not the SDK. It prints what it
// is asked and raises the events the SDK would; it never grants currency by itself.
using System;
using System.Collections;
using UnityEngine;

namespace TapjoyUnity {

	public static class Tapjoy {

		public static event Action OnConnectSuccess;
		public static event Action OnConnectFailure;
		public static event Action<int> OnViewWillOpen;
		public static event Action<int> OnViewDidOpen;
		public static event Action<int> OnViewWillClose;
		public static event Action<int> OnViewDidClose;
		public static event Action OnOffersResponse;
		public static event Action<string> OnOffersResponseFailure;
		public static event Action<string, int> OnAwardCurrencyResponse;
		public static event Action<string> OnAwardCurrencyResponseFailure;
		public static event Action<string, int> OnSpendCurrencyResponse;
		public static event Action<string> OnSpendCurrencyResponseFailure;
		public static event Action<string, int> OnGetCurrencyBalanceResponse;
		public static event Action<string> OnGetCurrencyBalanceResponseFailure;
		public static event Action<string, int> OnEarnedCurrency;
		public static event Action OnVideoStart;
		public static event Action<string> OnVideoError;
		public static event Action OnVideoComplete;

		/// <summary>The offer wall's view type in the view events.</summary>
		public const int OFFERWALL_VIEW = 0;

		// 0 at start; only earned currency (a test's RaiseEarnedCurrency) adds to it.
		static int balance;

		public static void ActionComplete(string actionId){
			Debug.Log("Tapjoy.ActionComplete: " + actionId);
		}
		public static void SetAppDataVersion(string version){
			Debug.Log("Tapjoy.SetAppDataVersion: " + version);
		}
		public static void SetUserID(string userId){
			Debug.Log("Tapjoy.SetUserID: " + userId);
		}
		public static void SetUserLevel(int level){
			Debug.Log("Tapjoy.SetUserLevel: " + level);
		}
		public static void SetUserFriendCount(int count){
			Debug.Log("Tapjoy.SetUserFriendCount: " + count);
		}
		public static void SetUserCohortVariable(int index, string value){
			Debug.Log("Tapjoy.SetUserCohortVariable: " + index + "," + value);
		}

		public static void GetCurrencyBalance(){
			Debug.Log("Tapjoy.GetCurrencyBalance");
			if (OnGetCurrencyBalanceResponse != null) OnGetCurrencyBalanceResponse("points", balance);
		}

		/// <summary>Opens the offer wall; it closes again on the next frame.</summary>
		public static void ShowOffers(){
			Debug.Log("Tapjoy.ShowOffers");
			if (TapjoyComponent.live == null) {
				if (OnOffersResponseFailure != null) OnOffersResponseFailure("not connected");
				return;
			}
			if (OnViewWillOpen != null) OnViewWillOpen(OFFERWALL_VIEW);
			if (OnViewDidOpen != null) OnViewDidOpen(OFFERWALL_VIEW);
			TapjoyComponent.live.StartCoroutine(CloseOffers());
		}

		static IEnumerator CloseOffers(){
			yield return null;
			Debug.Log("Tapjoy: offer wall closed");
			if (OnViewWillClose != null) OnViewWillClose(OFFERWALL_VIEW);
			if (OnViewDidClose != null) OnViewDidClose(OFFERWALL_VIEW);
		}

		/// <summary>For tests only (nothing in the program calls it): the SDK reports earned currency.</summary>
		public static void RaiseEarnedCurrency(string currencyName, int amount){
			Debug.Log("Tapjoy: earned " + amount + " " + currencyName);
			balance += amount;
			if (OnEarnedCurrency != null) OnEarnedCurrency(currencyName, amount);
		}

		internal static void Connected(){
			Debug.Log("Tapjoy: connected");
			if (OnConnectSuccess != null) OnConnectSuccess();
		}
	}

	/// <summary>The SDK's component: connects when its object is switched on.</summary>
	public class TapjoyComponent : MonoBehaviour {

		internal static TapjoyComponent live;

		void OnEnable(){
			live = this;
			Debug.Log("Tapjoy: connecting");
			StartCoroutine(Connect());
		}

		void OnDisable(){
			if (live == this) live = null;
		}

		// Answers two frames on, after the Start of the components beside it.
		IEnumerator Connect(){
			yield return null;
			yield return null;
			Tapjoy.Connected();
		}
	}

	public class TJPlacement {

		public static event Action<TJPlacement> OnRequestSuccess;
		public static event Action<TJPlacement, string> OnRequestFailure;
		public static event Action<TJPlacement> OnContentReady;
		public static event Action<TJPlacement> OnContentShow;
		public static event Action<TJPlacement> OnContentDismiss;
		public static event Action<TJPlacement, TJActionRequest, string> OnPurchaseRequest;
		public static event Action<TJPlacement, TJActionRequest, string, int> OnRewardRequest;

		string name;

		public static TJPlacement CreatePlacement(string name){
			Debug.Log("TJPlacement.CreatePlacement: " + name);
			TJPlacement p = new TJPlacement();
			p.name = name;
			return p;
		}

		/// <summary>The request succeeds, with no content to show.</summary>
		public void RequestContent(){
			Debug.Log("TJPlacement.RequestContent: " + name);
			if (OnRequestSuccess != null) OnRequestSuccess(this);
			if (OnContentReady != null) OnContentReady(this);
		}

		public bool IsContentAvailable(){
			return false;
		}

		public string GetName(){
			return name;
		}
	}

	public class TJActionRequest {
		public void Completed(){
			Debug.Log("TJActionRequest.Completed");
		}
	}
}
