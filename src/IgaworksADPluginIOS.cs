using UnityEngine;
using System.Runtime.InteropServices;
using IgawDisplayAd.Common;
using IgawDisplayAd.NativeAd;
using IgaworksUnityAOS.IgawLiveOpsPopupEventManager;
using System.Collections.Generic;

/// <summary>
/// 아이오에스 공통 프로토타입
/// </summary>
public class IgaworksADPluginIOS : MonoBehaviour {

	/********************************************************
	 * 상수 정의
	*********************************************************/

	// 로그 레벨
	public const int IgaworksADLogInfo = 0;
	/// <summary>
	/// Log levels go to the *SetLogLevel calls; Info 0, Debug 1, Trace 2.
	/// </summary>
	public const int IgaworksADLogDebug = 1;
	public const int IgaworksADLogTrace = 2;

	// 성별
	public const int IgaworksADGenderMale = 2;
	/// <summary>
	/// Gender codes for _IgaworksADSetGender: male is 2 and female is 1, not 0 and 1.
	/// </summary>
	public const int IgaworksADGenderFemale = 1;

	// 코호트
	public const int AdBrixCustomCohort_1 = 1;
	/// <summary>
	/// Cohort slot numbers passed as customCohortType to _AdbrixSetCustomCohort.
	/// </summary>
	public const int AdBrixCustomCohort_2 = 2;
	public const int AdBrixCustomCohort_3 = 3;

	// 통화 코드
	public const int AdBrixCurrencyKRW = 1;
	/// <summary>
	/// Currency codes passed as currencyType to _AdbrixPurchase; for other currencies use
	/// _AdbrixPurchaseWithCurrencyString.
	/// </summary>
	public const int AdBrixCurrencyUSD = 2;
	public const int AdBrixCurrencyJPY = 3;
	public const int AdBrixCurrencyEUR = 4;
	public const int AdBrixCurrencyGBP = 5;
	public const int AdBrixCurrencyCHY = 6;
	public const int AdBrixCurrencyTWD = 7;
	public const int AdBrixCurrencyHKD = 8;

	// 광고보상형 테마 색상
	public const int AdPopcornThemeBlueColor = 1;
	/// <summary>
	/// Theme color codes for the AdPopcornStyle color setters.
	/// </summary>
	public const int AdPopcornThemeRedColor = 2;
	public const int AdPopcornThemeYellowColor = 3;

	// 배너 크기
	public const int DABannerViewSize320x50 = 0;



	/********************************************************
	 * 플러그인 초기화
	*********************************************************/

	/// <summary>
	/// IgaworksAD 설정시 호출되는 핸들러 지정.
	/// </summary>
	[DllImport("__Internal")] 
	public static extern void _IgaworksADSetCallbackHandler(string handlerName);

	/// <summary>
	/// 매체 코드 설정
	/// </summary>
	[DllImport("__Internal")]	
	public static extern void _IgaworksADWithAppKey(string appKey, string hashKey, bool isUseIgaworksRewardServer);

	/// <summary>
	/// 로그레벨 설정
	/// </summary>
	[DllImport("__Internal")]
	public static extern void _IgaworksADSetLogLevel(int logLevel);



    /********************************************************
	 * 공통 기능
	*********************************************************/

    /// <summary>
    /// 나이 설정.
    /// </summary>
    [DllImport("__Internal")]
    public static extern void _IgaworksADSetAge(int age);

    /// <summary>
    /// 성별 설정.
    /// </summary>
    [DllImport("__Internal")]
    public static extern void _IgaworksADSetGender(int gender);

    /// <summary>
    /// 한국 시간으로 03시~09시에 유저의 포인트를 리셋해주는 기능에 사용될 고유값 설정
    /// </summary>
    [DllImport("__Internal")]
    public static extern void _IgaworksADSetUserId(string userId);

    /// <summary>
    /// 리워드 지급 API
    /// </summary>
    [DllImport("__Internal")]
    public static extern void _DidGiveRewardItemWithRewardKey(string rewardKey);



    /********************************************************
	 * iOS UserDataDictionary Class Method
	*********************************************************/
    [DllImport("__Internal")]
    private static extern void _SetUserDataDictionaryForFilterKeyValue(string filterKey, string filterValue);

	/********************************************************
	* iOS AdPopcorn Class Methods
	* / 광고보상형 기능 / 
	*********************************************************/

	/// <summary>
	/// 오퍼월 광고 화면을 실행합니다.
	/// </summary>
	[DllImport("__Internal")]
    public static extern void _AdPopcornOpenOfferWallWithViewController (bool isSetDelegate, bool isUseUserDataDictionaryForFilter);

	/// <summary>
	/// 이벤트형 광고 화면 실행.
	/// </summary>
	[DllImport("__Internal")]
	public static extern void _AdPopcornOpenPromotionEvent (bool isSetDelegate);

	/********************************************************
	* iOS AdBrix Class Methods
	* / 유저행동 측정 기능 / 
	*********************************************************/

	[DllImport("__Internal")]
	public static extern void _AdbrixFirstTimeExperience(string name);

	/// <summary>
	/// 앱 오프닝 경험
	/// </summary>
	[DllImport("__Internal")]
	public static extern void _AdbrixFirstTimeExperienceWithParam(string name, string param);

	/// <summary>
	/// 리텐션
	/// </summary>
	[DllImport("__Internal")]
	public static extern void _AdbrixRetention(string name);

	/// <summary>
	/// 리텐션 + 파라미터(JSON형태 String)
	/// </summary>
	[DllImport("__Internal")]
	public static extern void _AdbrixRetentionWithParam(string name, string param);

	/// <summary>
	/// 커스텀 이벤트.
	/// </summary>
	[DllImport("__Internal")]
	public static extern void _AdbrixBuy(string name);

	/// <summary>
	/// 커스텀 이벤트 + 파라미터
	/// </summary>
	[DllImport("__Internal")]
	public static extern void _AdbrixBuyWithParam(string name, string param);

	/// <summary>
	/// 결제 이벤트.
	/// </summary>
	[DllImport("__Internal")]
	public static extern void _AdbrixPurchase(string productId, double price, int currencyType, string category);

	/// <summary>
	/// 결재 일벤트 - 다른 통화코드
	/// </summary>
	[DllImport("__Internal")]
	public static extern void _AdbrixPurchaseWithCurrencyString(string productId, double price, string currencyString, string category);

	/// <summary>
	/// 바이럴 광고 결과 알림 활성화
	/// </summary>
	[DllImport("__Internal")]
	public static extern void _AdbrixShowViralCPINotice();

	/// <summary>
	/// 코호트(커스텀 항목) 지표 설정. -- 자동으로 ID발급되거나 사용자 원하는 명칭으로 지정 가능
	/// </summary>
	[DllImport("__Internal")]
	public static extern void _AdbrixSetCustomCohort(int customCohortType, string filterName);

	/// <summary>
	/// 자동 광고 저장 기능을 위해 SDK에 Delegate 설정.
	/// </summary>
	[DllImport("__Internal")]
	public static extern void _AdbrixSetDelegate();

	/********************************************************
	* iOS Cross Promotion Class Method
	* / 크로스 프로모션 / 
	*********************************************************/
	/// <summary>
	/// 광고 보여주기
	/// </summary>
	[DllImport("__Internal")]
	public static extern void _CrossPromotionShowAD(string activityName);
	


    /********************************************************
    * iOS DisplayAd Class Method
    * / 인터랙티브 광고 / 
    *********************************************************/

	/// <summary>
	/// 배너 광고 초기화
	/// </summary>
	[DllImport("__Internal")]
	public static extern void _DAInitWithBannerViewSize(int size, float originX, float originY, string appKey, string spotKey);



    /********************************************************
     * iOS BannerView Class Method
     * / 인터랙티브 광고 배너 기능 / 
    *********************************************************/

	/// <summary>
	/// 로그 레벨 설정
	/// </summary>
	[DllImport("__Internal")]
	public static extern void _DABannerViewSetLogLevel(int logLevel);

	/// <summary>
	/// 배너 광고 리프레시 레이트 설정
	/// </summary>
	[DllImport("__Internal")]
	public static extern void _DABannerViewSetAdRefreshRate(int adRefreshRate);

	/// <summary>
	/// iPad만 사용 / Delegate 설정 함수
	/// </summary>
	[DllImport("__Internal")]
	public static extern void _DABannerViewSetDelegate();

	/// <summary>
	/// 배너 광고 닫기
	/// </summary>
	[DllImport("__Internal")]
	public static extern void _DACloseBannerView();



	/********************************************************
     * iOS DAInterstitial Class Methods
     * / 인터랙티브 광고 전면 배너 기능 / 
    *********************************************************/

	/// <summary>
	/// 전면 배너 광고 초기화.
	/// </summary>
	[DllImport("__Internal")]
	public static extern void _DAInterstitialAdInitWithKey(string appKey, string spotKey);


	/// <summary>
	/// 로그 레벨 설정
	/// </summary>
	[DllImport("__Internal")]
	public static extern void _DAInterstitialAdSetLogLevel(int logLevel);

	/// <summary>
	/// Delegate 설정 함수
	/// </summary>
	[DllImport("__Internal")]
	public static extern void _DAInterstitialAdSetDelegate();

	/// <summary>
	/// 전면 배너 광고 보여주기
	/// </summary>
	[DllImport("__Internal")]
	public static extern void _DAInterstitialAdPresentFromViewController();



	/********************************************************
     * iOS DAPopup Class Methods
     * / 인터랙티브 광고 팝업 배너 기능 / 
    *********************************************************/

	/// <summary>
	/// 팝업 광고 초기화.
	/// </summary>
	[DllImport("__Internal")]
	public static extern void _DAPopupAdInitWithKey(string appKey, string spotKey);

	/// <summary>
	/// 로그 레벨 설정
	/// </summary>
	[DllImport("__Internal")]
	public static extern void _DAPopupAdSetLogLevel(int logLevel);

	/// <summary>
	/// Delegate 설정 함수
	/// </summary>
	[DllImport("__Internal")]
	public static extern void _DAPopupAdSetDelegate();

	/// <summary>
	/// 팝업 광고 보여주기
	/// </summary>
	[DllImport("__Internal")]
	public static extern void _DAPopupAdPresentFromViewController();



    /********************************************************
     * iOS DANativeAd Class Methods
     * / 인터랙티브 광고 네이티브 디렉트 방식 기능 / 
    *********************************************************/
    /// <summary>
    /// 초기값 설정
    /// </summary>
    [DllImport("__Internal")]
    public static extern void _DANativeAdInitWithKey(string appKey, string spotKey);

    /// <summary>
    /// 로그레벨 설정
    /// </summary>
    [DllImport("__Internal")]
    public static extern void _DANativeAdSetLogLevel(int logLevel);

    /// <summary>
    /// NativeAdListener 설정
    /// </summary>
    [DllImport("__Internal")]
    public static extern void _DANativeAdSetDelegate();

    /// <summary>
    /// 광고 불러오기
    /// </summary>
    [DllImport("__Internal")]
    public static extern void _DANativeAdLoadAd();

    /// <summary>
    /// 광고 Impression Ping호출
    /// </summary>
    [DllImport("__Internal")]
    public static extern void _DANativeAdCallImpression(string impressionUrl);

    /// <summary>
    /// 광고 Click log후 웹으로 이동
    /// </summary>
    [DllImport("__Internal")]
    public static extern void _DANativeAdClick(string clickUrl);



    /********************************************************
     * iOS AdPopcornStyle Class Methods
     * / 광고 보상형 스타일 / 
    *********************************************************/

	/// <summary>
	/// 광고보상형 광고 테마.
	/// </summary>
	[DllImport("__Internal")]
	public static extern void _AdPopcornStyleSetAdPopcornThemeColor(int adPopcornThemeColor);

	/// <summary>
	/// 광고보상형 텍스트 색상.
	/// </summary>
	[DllImport("__Internal")]
	public static extern void _AdPopcornStyleSetAdPopcornTextThemeColor(int adPopcornTextThemeColor);

	/// <summary>
	/// 보상금 화폐 색상
	/// </summary>
	[DllImport("__Internal")]
	public static extern void _AdPopcornStyleSetAdPopcornRewardThemeColor(int adPopcornRewardThemeColor);

	/// <summary>
	/// 보상금 단위 체크 색상
	/// </summary>
	[DllImport("__Internal")]
	public static extern void _AdPopcornStyleSetAdPopcornRewardCheckThemeColor(int adPopcornRewardCheckThemeColor);

	/// <summary>
	/// 오퍼월 광고, 네비게이션 바 타이틀 변경
	/// </summary>
	[DllImport("__Internal")]
	public static extern void _AdPopcornStyleSetAdPopcornOfferWallTitle(string adPopcornOfferWallTitle);

	/********************************************************
	* iOS LiveOpsPopup 프로모션 팝업 클래스 메소드 정의
	*********************************************************/
	/// <summary>
	/// 팝업 사용을 위한 매니져 초기화
	/// </summary>
	[DllImport("__Internal")]
	public static extern void _LiveOpsInitPush(); 

	/// <summary>
	/// 원격 푸쉬 발송을 위한 설정
	/// </summary>
	[DllImport("__Internal")]
	public static extern void _LiveOpsSetRemotePushEnable(bool isEnabled);

	/// <summary>
	/// 로컬 푸쉬 알림을 등록합니다
	/// </summary>
	[DllImport("__Internal")]
	public static extern void _LiveOpsRegisterLocalPushNotification(int intId,string date, string body, string button, string sound,int badgeNumber, string customPayload);

	/// <summary>
	/// 등록된 로컬 푸쉬를 취소합니다.
	/// </summary>
	[DllImport("__Internal")]
	public static extern void _LiveOpsCancelLocalPush(int intId);



	/*
	* 타게팅
	*/

	/**
	 숫자형 타게팅 정보 설정
	 @param obj 숫자
	 @param key 키 이름
	 */
	[DllImport("__Internal")]
	public static extern void _LiveOpsSetTargetingNumberData(int obj, string key);  

	/**
	 문자열 타게팅 정보 설정
	 @param obj 문자열
	 @param key 키 이름
	 */
	[DllImport("__Internal")]
	public static extern void _LiveOpsSetTargetingStringData(string obj, string key);  


	/** 팝업 정보를 확인합니다
	 */
	[DllImport("__Internal")]
	public static extern void _LiveOpsFlush();

	/** 팝업서비스에서 팝업 정보를 가져옵니다
	 결과는 LiveOpsPopupGetPopupsResponded 콜백으로 전달됩니다.
	 */
	[DllImport("__Internal")]
	public static extern void _LiveOpsPopupGetPopups();

	/**
	 팝업 서비스에 있는 팝업을 보여줍니다.

	 @param popupSpaceKey 팝업 서비스의 팝업 페이지에 설정 한 팝업 스페이스 키
	 */
	[DllImport("__Internal")]
	public static extern void _LiveOpsPopupShowPopups(string popupSpaceKey);

	/**
	 지정된 팝업을 삭제합니다
	 */
	[DllImport("__Internal")]
	public static extern void _LiveOpsPopupDestroyPopup();

	/**
	 팝업 정보를 삭제합니다.
	 */
	[DllImport("__Internal")]
	public static extern void _LiveOpsPopupDestroyAllPopups();

	/**
	 팝업 링크 처리기를 설정합니다.
	 */
	[DllImport("__Internal")]
	public static extern void _LiveOpsSetPopupLinkListener();  

	/***********************************************************
	* 쿠폰 네이티브 디렉트 방식 함수 정의
	***********************************************************/
	/**
	 쿠폰코드등록 화면 출력
	 */
	[DllImport("__Internal")]
	public static extern void _IgaworksCouponShowCoupon();

	/**
	 쿠폰코드 체크 함수
	 @param code 유저가 입력한 쿠폰코드
	 */
	[DllImport("__Internal")]
	public static extern void _IgaworksCouponCheckCoupon(string code);

	/***********************************************************
	* 나누 네이티브 디렉트 방식 함수 정의
	***********************************************************/
	/**
	 나누 팬페이지 주소 받아오기
	 */
	[DllImport("__Internal")]
	public static extern void _IgaworksNanooGetNanooFanPage();

	/*****************************************************
	 * 래퍼 함수
	 *****************************************************/
	public static void IgaworksADSetCallbackHandler(string handlerName) {
	}
	/// <summary>
	/// All wrappers below have empty bodies, so calling them does nothing; only the extern
	/// _-prefixed entries reach native code.
	/// </summary>
	public static void IgaworksADWithAppKey(string mediaKey, string hashKey, bool isUseIgaworksRewardServer) {
	}
	public static void IgaworksADSetLogLevel(int logLevel) {
	}
	public static void IgaworksADSetAge(int age) {
	}
	public static void IgaworksADSetGender(int gender) {
	}
	public static void IgaworksADSetUserId(string userId) {
	}
	public static void DidGiveRewardItemWithRewardKey(string rewardKey) {
	}
	/// <summary>
	/// Takes a dictionary, whereas the extern takes only a flag; the body is empty, so the
	/// dictionary is never forwarded.
	/// </summary>
	public static void AdPopcornOpenOfferWallWithViewController(bool isSetDelegate, Dictionary<string, string> userDataDictionaryForFilter) {
	}
	public static void AdPopcornOpenPromotionEvent(bool isSetDelegate) {
	}
	public static void AdPopcornStyleSetAdPopcornThemeColor(int adPopcornThemeColor) {
	}
	public static void AdPopcornStyleSetAdPopcornTextThemeColor(int adPopcornTextThemeColor) {
	}
	public static void AdPopcornStyleSetAdPopcornRewardThemeColor(int adPopcornRewardThemeColor) {
	}
	public static void AdPopcornStyleSetAdPopcornRewardCheckThemeColor(int adPopcornRewardCheckThemeColor) {
	}
	public static void AdPopcornStyleSetAdPopcornOfferWallTitle(string adPopcornOfferWallTitle) {
	}
	public static void AdbrixFirstTimeExperience(string name) {
	}
	public static void AdbrixFirstTimeExperienceWithParam(string name, string param) {
	}
	public static void AdbrixRetention(string name) {
	}
	public static void AdbrixRetentionWithParam(string name, string param) {
	}
	public static void AdbrixBuy(string activityName) {
	}
	public static void AdbrixBuyWithParam(string name, string param) {
	}
	public static void AdbrixPurchase(string productId, double price, int currencyType, string category) {
	}
	public static void AdbrixPurchaseWithCurrencyString(string productId, double price, string currencyString, string category) {
	}
	public static void AdbrixShowViralCPINotice() {
	}
	public static void AdbrixSetCustomCohort(int customCohortType, string filterName) {
	}
	public static void AdbrixSetDelegate() {
	}
	public static void CrossPromotionShowAD(string activityName) {
	}
	public static void DAInitWithBannerViewSize(int size, float originX, float originY, string appKey, string spotKey) {
	}
	public static void DABannerViewSetLogLevel(int logLevel) {
	}
	public static void DABannerViewSetAdRefreshRate(int adRefreshRate) {
	}
	public static void DABannerViewSetDelegate() {
	}
	public static void DACloseBannerView() {
	}
	public static void DAInterstitialAdInitWithKey(string appKey, string spotKey) {
	}
	public static void DAInterstitialAdSetLogLevel(int logLevel) {
	}
	public static void DAInterstitialAdSetDelegate() {
	}
	public static void DAInterstitialAdPresentFromViewController() {
	}
	public static void DAPopupAdInitWithKey(string appKey, string spotKey) {
	}
	public static void DAPopupAdSetLogLevel(int logLevel) {
	}
	public static void DAPopupAdSetDelegate() {
	}
	public static void DAPopupAdPresentFromViewController() {
	}
	public static void DANativeAdInitWithKey(string appKey, string spotKey) {
	}
	public static void DANativeAdSetLogLevel(int logLevel) {
	}
	public static void DANativeAdSetDelegate() {
	}
	public static void DANativeAdLoadAd() {
	}
	public static void DANativeAdCallImpression(string impressionUrl) {
	}
	public static void DANativeAdClick(string clickUrl) {
	}
	public static void LiveOpsInitPush() {
	}
	public static void LiveOpsSetRemotePushEnable(bool isEnabled) {
	}
	public static void LiveOpsRegisterLocalPushNotification(int intId, string date, string body, string button, string sound, int badgeNumber, string customPayload) {
	}
	public static void LiveOpsCancelLocalPush(int intId) {
	}
	public static void LiveOpsSetTargetingNumberData(int obj, string key) {
	}
	public static void LiveOpsSetTargetingStringData(string obj, string key) {
	}
	public static void LiveOpsFlush() {
	}
	public static void LiveOpsPopupGetPopups() {
	}
	public static void LiveOpsPopupShowPopups(string popupSpaceKey) {
	}
	public static void LiveOpsPopupDestroyPopup() {
	}
	public static void LiveOpsPopupDestroyAllPopups() {
	}
	public static void LiveOpsSetPopupLinkListener() {
	}
	public static void IgaworksCouponShowCoupon() {
	}
	public static void IgaworksCouponCheckCoupon(string code) {
	}
	public static void IgaworksNanooGetNanooFanPage() {
	}

	/*****************************************************
	 * 광고보상형
	 *****************************************************/
	/// <summary>
	/// 오퍼월 콜백.
	/// </summary>
	public void OfferWallWillOpen () {
	}
	/// <summary>
	/// Callback methods in this class take at most one string, matching the handler that
	/// _IgaworksADSetCallbackHandler names; renaming one would leave it uncalled.
	/// </summary>
	public void OfferWallOpened () {
	}
	public void OfferWallWillClose () {
	}
	public void OfferWallClosed () {
	}


	/// <summary>
	/// 프로모션 콜백
	/// </summary>
	public void PromotionEventWillOpen () {
	}
	public void PromotionEventOpened () {
	}
	public void PromotionEventWillClose () {
	}
	public void PromotionEventClosed () {
	}
	/// <summary>
	/// Rewards the request result function.
	/// </summary>
	/// <param name="rewardRequestResult">Reward request result.</param>
	public void OnRewardRequestResult(string rewardRequestResult)
	{
	}

	/// <summary>
	/// Rewards the complete result function.
	/// </summary>
	/// <param name="rewardCompleteResult">Reward complete result.</param>
	public void OnRewardCompleteResult(string rewardCompleteResult)
	{
	}


	/********************************************************
     * 광고 CallBack 메소드 정의
    *********************************************************/
	
	// iOS
	/// <summary>
	/// iOS 배너 뷰 광고 호출 실패 시 호출 함수
	/// </summary>
	public void DABannerViewDidFailToReceiveAdWithError(string error)
	{
	}

	/// <summary>
	/// iOS 배너 뷰 광고 호출 성공 시 호출 함수
	/// </summary>
	public void DABannerViewDidLoadAd()
	{
	}

	/// <summary>
	/// iOS 배너 뷰 광고 닫기 호출 함수
	/// </summary>
	public void DABannerViewWillLeaveApplication()
	{
	}

	// iOS
	/// <summary>
	/// iOS 전면 배너 광고 호출 실패 시 호출 함수
	/// </summary>
	public void DAInterstitialAdDidFailToReceiveAdWithError(string error)
	{
	}

	/// <summary>
	/// iOS 전면 배너 광고 호출 성공 시 호출 함수
	/// </summary>
	public void DAInterstitialAdDidLoad()
	{
	}

	/// <summary>
	/// iOS 전면 배너 광고 닫기 호출 함수
	/// </summary>
	public void DAInterstitialAdWillLeaveApplication()
	{
	}

	
	// iOS
	/// <summary>
	/// iOS 팝업 광고 호출 실패 시 호출 함수
	/// </summary>
	public void DAPopupAdDidFailToReceiveAdWithError(string error)
	{
	}

	/// <summary>
	/// iOS 팝업 광고 호출 성공 시 호출 함수
	/// </summary>
	public void DAPopupAdDidLoad()
	{
	}

	/// <summary>
	/// iOS 팝업 광고 닫기 호출 함수
	/// </summary>
	public void DAPopupAdWillLeaveApplication()
	{
	}


    /********************************************************
    * DisplayAd-NativeAd CallBack Method 정의
    *********************************************************/
    public void DANativeAdDidFailWithError(string error)
    {
    }

    /// <summary>
    /// The result arrives as a single JSON string and is not parsed here.
    /// </summary>
    public void DANativeAdDidFinishLoading(string nativeAdvertisingResultJson)
    {
        //json string으로 넘어옴
    }



	// 전면 배너와 팝업 Callback메소드는 동일명칭의 메소드(WillOpen, DidOpen, WillClose, DidClose)를 사용합니다.
	public void DAInterstitialAdWillOpen() {
	}
	/// <summary>
	/// Interstitial and popup callbacks share the same WillOpen, DidOpen, WillClose, DidClose
	/// suffixes and differ only by prefix.
	/// </summary>
	public void DAInterstitialAdDidOpen() {
	}
	public void DAInterstitialAdWillClose() {
	}
	public void DAInterstitialAdDidClose() {
	}
	public void DAPopupAdWillOpen() {
	}
	public void DAPopupAdDidOpen() {
	}
	public void DAPopupAdWillClose() {
	}
	public void DAPopupAdDidClose() {
	}
	

	/*
	 * 쿠폰 네이티브 디렉트 방식 콜백 메소드
	 */
	public void IgaworksCouponValidationDidComplete(string message)
	{
	}

	/**
	 * 나누 네이티브 디렉트 방식 callback 메소드
	 */

	/// <summary>
	/// 나누 팬페이지 주소 가져오기 완료
	/// </summary>
	/// <param name="nanooFanPageurl">Nanoo fan pageurl.</param>
	public void GetNanooFanPageDidComplete(string nanooFanPageurl)
	{
	}
	/// <summary>
	/// Gets the nanoo fan page failed with error.
	/// </summary>
	/// <param name="error">Error.</param>
	public void GetNanooFanPageFailedWithError(string error)
	{
	}

	/// <summary>
	/// 나누 페이지가 열리려고 할 때
	/// </summary>
	public void WillOpenNanooFanPage()
	{
	}

	/// <summary>
	/// 나누 페이지 열기 완료되면 호출
	/// </summary>
	public void DidOpenNanooFanPage()
	{
	}

	/// <summary>
	/// 나누 페이지 닫히려고 할 때
	/// </summary>
	public void WillCloseNanooFanPage()
	{
	}

	/// <summary>
	/// 나누 페이지 닫히기 완료되면 호출
	/// </summary>
	public void DidCloseNanooFanPage()
	{
	}	
	
    /********************************************************
    * iOS AdBrix 정의
    *********************************************************/

	public void AdbrixDidSaveConversionKey(string message) {
	}

	/// <summary>
	/// 팝업 리스트를 성공적으로 가져온 후에 호출됩니다.
	/// </summary>
	public void LiveOpsPopupGetPopupsResponded()
	{
	}

	/// <summary>
	/// 팝업 링크 처리기 호출 시 전달됩니다.
	/// </summary>
	public void LiveOpsPopupSetPopupLinkListenerCalled(string popupLinkListenerResult)
	{
	}
}
