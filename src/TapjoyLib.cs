/*
 * Connects the game to the Tapjoy SDK through a single component that survives scene changes.
 * Start claims the static instance, keeps the object across scene loads and subscribes the
 * handlers to the SDK's static events, and OnDisable removes them again. A successful connect sets
 * isConnected, sends user data and requests content for a video placement, while NotifyPid and
 * GetShowOffers are the game's calls into the SDK. While an SDK view is open the banner is hidden
 * and viewIsShowing is true. Earned currency is added to the app's tap point stock and pushed to
 * the server.
 */
using UnityEngine;
using TapjoyUnity;

public class TapjoyLib : MonoBehaviour {
	
	/// <summary>
	/// Set only by HandleConnectSuccess; until then NotifyPid does nothing.
	/// </summary>
	public bool isConnected = false;
	/// <summary>
	/// True from HandleViewDidOpen until HandleViewDidClose.
	/// </summary>
	public bool viewIsShowing= false;

	/// <summary>static方式使いたいため</summary>
	public static TapjoyLib instance;

	/// <summary>
	/// 直接プレイプレースメント
	/// </summary>
	public TJPlacement directPlayPlacement;
	
	private static string ENABLE_LOGGING_IOS = "TJC_OPTION_ENABLE_LOGGING";
	private static string DISABLE_ADVERTISING_ID_CHECK_ANDROID = "disable_advertising_id_check";
	
	void Start(){
		// A second copy destroys itself, so the live one keeps its subscriptions.
		if (instance != null) {
			Destroy (gameObject);
			return;
		}
		// The instance is claimed before subscribing. It stays null until the first Start runs,
		// and WallOpen's TapjoyLib.instance call depends on it.
		instance = this;
		// Kept across scene loads so the subscriptions and connection state survive scene changes.
		DontDestroyOnLoad (gameObject);

		Debug.Log("C#: Awaking and adding Tapjoy Events");

		// コネクト
		Tapjoy.OnConnectSuccess 		+= HandleConnectSuccess;
		// Each handler added in this list has a matching removal in OnDisable, so any handler
		// added or dropped here needs the same change there.
		Tapjoy.OnConnectFailure 		+= HandleConnectFailure;
		Tapjoy.OnViewWillOpen 			+= HandleViewWillOpen;
		Tapjoy.OnViewDidOpen 			+= HandleViewDidOpen;
		Tapjoy.OnViewWillClose 			+= HandleViewWillClose;
		Tapjoy.OnViewDidClose 			+= HandleViewDidClose;
		Tapjoy.OnOffersResponse 		+= HandleShowOffers;
		Tapjoy.OnOffersResponseFailure 	+= HandleShowOffersFailure;
		
		// プレースメント
		TJPlacement.OnRequestSuccess           += HandlePlacementRequestSuccess;
		TJPlacement.OnRequestFailure           += HandlePlacementRequestFailure;
		TJPlacement.OnContentReady             += HandlePlacementContentReady;
		TJPlacement.OnContentShow              += HandlePlacementContentShow;
		TJPlacement.OnContentDismiss           += HandlePlacementContentDismiss;
		TJPlacement.OnPurchaseRequest          += HandleOnPurchaseRequest;
		TJPlacement.OnRewardRequest            += HandleOnRewardRequest;

		// 通貨管理
		Tapjoy.OnAwardCurrencyResponse 			+= HandleAwardCurrencyResponse;
		Tapjoy.OnAwardCurrencyResponseFailure 	+= HandleAwardCurrencyResponseFailure;
		Tapjoy.OnSpendCurrencyResponse 			+= HandleSpendCurrencyResponse;
		Tapjoy.OnSpendCurrencyResponseFailure 	+= HandleSpendCurrencyResponseFailure;
		Tapjoy.OnGetCurrencyBalanceResponse 	+= HandleGetCurrencyBalanceResponse;
		Tapjoy.OnGetCurrencyBalanceResponseFailure 	+= HandleGetCurrencyBalanceResponseFailure;
		Tapjoy.OnEarnedCurrency 				+= HandleEarnedCurrency;

		// ビデオ
		Tapjoy.OnVideoStart 					+= HandleVideoStart;
		Tapjoy.OnVideoError 					+= HandleVideoError;
		Tapjoy.OnVideoComplete 					+= HandleVideoComplete;

	}
	
	/// <param name="engagementId">engagementId</param>
	public void NotifyPid(string engagementId){
		// Both gates return silently: nothing is reported before a connect succeeds or when the
		// server bind is_tapjoy_cpe is exactly "0", and any other value lets the action through.
		if (isConnected == false) {
			return;
		}
		if (SylaRiaFramework.Server.GetBind("is_tapjoy_cpe") == "0") {
			return;
		}
		Debug.Log("Tapjoy CPE:"+engagementId);
		Tapjoy.ActionComplete(engagementId);
	}
	

	/*  Removed our events */
	void OnDisable(){
		// Removals are bound to this instance. A destroyed duplicate running OnDisable leaves the
		// live instance's handlers attached, and removing a handler that was never added does
		// nothing.
		Debug.Log("C#: Disabling and removing Tapjoy Delegates");

		// コネクト
		Tapjoy.OnConnectSuccess 		-= HandleConnectSuccess;
		Tapjoy.OnConnectFailure 		-= HandleConnectFailure;
		Tapjoy.OnViewWillOpen 			-= HandleViewWillOpen;
		Tapjoy.OnViewDidOpen 			-= HandleViewDidOpen;
		Tapjoy.OnViewWillClose 			-= HandleViewWillClose;
		Tapjoy.OnViewDidClose 			-= HandleViewDidClose;
		Tapjoy.OnOffersResponse 		-= HandleShowOffers;
		Tapjoy.OnOffersResponseFailure 	-= HandleShowOffersFailure;

		// プレースメント
		TJPlacement.OnRequestSuccess           -= HandlePlacementRequestSuccess;
		TJPlacement.OnRequestFailure           -= HandlePlacementRequestFailure;
		TJPlacement.OnContentReady             -= HandlePlacementContentReady;
		TJPlacement.OnContentShow              -= HandlePlacementContentShow;
		TJPlacement.OnContentDismiss           -= HandlePlacementContentDismiss;
		TJPlacement.OnPurchaseRequest          -= HandleOnPurchaseRequest;
		TJPlacement.OnRewardRequest            -= HandleOnRewardRequest;

		// 通貨管理
		Tapjoy.OnAwardCurrencyResponse 			-= HandleAwardCurrencyResponse;
		Tapjoy.OnAwardCurrencyResponseFailure 	-= HandleAwardCurrencyResponseFailure;
		Tapjoy.OnSpendCurrencyResponse 			-= HandleSpendCurrencyResponse;
		Tapjoy.OnSpendCurrencyResponseFailure 	-= HandleSpendCurrencyResponseFailure;
		Tapjoy.OnGetCurrencyBalanceResponse 	-= HandleGetCurrencyBalanceResponse;
		Tapjoy.OnGetCurrencyBalanceResponseFailure 	-= HandleGetCurrencyBalanceResponseFailure;
		Tapjoy.OnEarnedCurrency 				-= HandleEarnedCurrency;

		// ビデオ
		Tapjoy.OnVideoStart 					-= HandleVideoStart;
		Tapjoy.OnVideoError 					-= HandleVideoError;
		Tapjoy.OnVideoComplete 					-= HandleVideoComplete;
	}

	// video
	public void HandleVideoStart(){
		Debug.Log("C#: HandleVideoStarted");
	}
	public void HandleVideoError(string status){
		Debug.Log("C#: HandleVideoError, status: " + status);
	}
	public void HandleVideoComplete(){
		Debug.Log("C#: HandleVideoComplete");
	}

	// 通貨管理
	public void HandleAwardCurrencyResponse(string currencyName, int balance){
		Debug.Log("C#: HandleAwardCurrencySucceeded: currencyName: " + currencyName + ", balance: " + balance);
	}
	public void HandleAwardCurrencyResponseFailure(string error){
		Debug.Log("C#: HandleAwardCurrencyResponseFailure: " + error);
	}
	public void HandleGetCurrencyBalanceResponse(string currencyName, int balance){
		Debug.Log("C#: HandleGetCurrencyBalanceResponse: currencyName: " + currencyName + ", balance: " + balance);
	}
	public void HandleGetCurrencyBalanceResponseFailure(string error){
		Debug.Log("C#: HandleGetCurrencyBalanceResponseFailure: " + error);
	}
	public void HandleSpendCurrencyResponse(string currencyName, int balance){
		Debug.Log("C#: HandleSpendCurrencyResponse: currencyName: " + currencyName + ", balance: " + balance);
	}
	public void HandleSpendCurrencyResponseFailure(string error){
		Debug.Log("C#: HandleSpendCurrencyResponseFailure: " + error);
	}
	public void HandleEarnedCurrency(string currencyName, int amount){
		Debug.Log("C#: HandleEarnedCurrency: currencyName: " + currencyName + ", amount: " + amount);
		// The amount is added to the stock before the server sync starts, so the coroutine sees
		// the new total; a stock of 10 plus an amount of 5 gives 15. ServerManager.instance is
		// dereferenced here.
		SylaRiaFramework.App.stockTapPoints += amount;
		StartCoroutine(ServerManager.instance.LocalToServer());
	}

	// プレースメント
	public void HandlePlacementRequestSuccess(TJPlacement placement){
	}
	
	public void HandlePlacementRequestFailure(TJPlacement placement, string error){
		Debug.Log("C#: HandlePlacementRequestFailure");
		Debug.Log("C#: Request for " + placement.GetName() + " has failed because: " + error);
	}
	
	public void HandlePlacementContentReady(TJPlacement placement){
		Debug.Log("C#: HandlePlacementContentReady");
		// Content availability is only logged; nothing in this handler shows the placement.
		if(placement.IsContentAvailable()){
		}else{
			Debug.Log("C#: no content");
		}
	}
	
	public void HandlePlacementContentShow(TJPlacement placement){
		Debug.Log("C#: HandlePlacementContentShow");
	}
	
	public void HandlePlacementContentDismiss(TJPlacement placement){
		Debug.Log("C#: HandlePlacementContentDismiss");
	}
	
	private void HandleOnPurchaseRequest(TJPlacement placement, TJActionRequest request, string productId){
		Debug.Log("C#: HandleOnPurchaseRequest");
		// Acknowledges the purchase request; productId is not used here.
		request.Completed();
	}
	
	private void HandleOnRewardRequest(TJPlacement placement, TJActionRequest request, string itemId, int quantity) {
		Debug.Log("C#: HandleOnRewardRequest");
		// Marks the reward request handled; itemId and quantity are received, but no reward is
		// granted in this handler.
		request.Completed();
	}
	
	// オファーウォール
	public void HandleShowOffers(){
		Debug.Log("C#: HandleShowOffers");
	}

	public void HandleShowOffersFailure(string error) {
		Debug.Log("C#: HandleShowOffersFailure: " + error);
	}

	public void HandleConnectSuccess(){
		Debug.Log("C#: Handle Connect Success");

		isConnected = true;
		
		// 挨拶タグ
		Tapjoy.SetAppDataVersion("1.0");
		// Both the user id and cohort variable 1 carry the device's unique identifier, while the
		// data version, level and friend count are fixed values.
		Tapjoy.SetUserID(SystemInfo.deviceUniqueIdentifier);
		Tapjoy.SetUserLevel(1);
		Tapjoy.SetUserFriendCount(3);
		Tapjoy.SetUserCohortVariable(1,SystemInfo.deviceUniqueIdentifier);
		
		// 直接プレイ
		if (directPlayPlacement == null) {
			// 広告枠生成
			directPlayPlacement = TJPlacement.CreatePlacement("video_unit");
			// The placement is created only while the field is null, so a repeated connect success
			// reuses it instead of creating another. Content is requested only if creation
			// returned a placement.
			if (directPlayPlacement != null) {
				directPlayPlacement.RequestContent();
			}
		}
	}
	
	public void HandleConnectFailure(){
		Debug.Log("C#: Handle Connect Failure");
	}
	
	public void HandleViewWillOpen (int viewType) {
		Debug.Log("C#: HandleViewWillOpen, viewType: " + viewType);
	}
	
	public void HandleViewDidOpen (int viewType) {
		Debug.Log("C#: HandleViewDidOpen, viewType: " + viewType);
		// バナーを直接表示しているため非表示にする
		BannerManager.Hide();
		// Paired with HandleViewDidClose, which shows the banner again and clears this flag.
		viewIsShowing = true;
		
	}
	
	public void HandleViewWillClose (int viewType) {
		Debug.Log("C#: HandleViewWillClose, viewType: " + viewType);
	}
	
	public void HandleViewDidClose (int viewType) {
		Debug.Log("C#: HandleViewDidClose, viewType: " + viewType);
		
		// 非表示にしたバナーを表示する
		BannerManager.Show();

		// ポイントを取得
		Tapjoy.GetCurrencyBalance();

		// The balance requested above comes back through HandleGetCurrencyBalanceResponse, which
		// only logs it; tap points reach the game through HandleEarnedCurrency.
		viewIsShowing = false;
	}
	
	// オファーウォール表示
	public void GetShowOffers(){
		Debug.Log("GetShowOffers");
		// Called from WallOpen when the server's wall_mode bind is tapjoy.
		Tapjoy.ShowOffers();
	}

	// 報酬ポイントを表示する
	public void GetTapPoints(){
		Debug.Log("GetTapPoints");
		// 通貨数取得
		Tapjoy.GetCurrencyBalance();
	}

}
