using UnityEngine;

namespace IgawDisplayAd.Common
{
	/// <summary>
	/// Callbacks for banner, interstitial and popup ads: a load ends with AdLoadSuccess or
	/// AdLoadFailed, and AdClose follows only a displayed ad.
	/// </summary>
	interface IEventCallbackListener{
		/// <summary>
		/// 광고 데이터 호출 성공
		/// </summary>
		void AdLoadSuccess();

		/// <summary>
		/// 광고 호출 실패
		/// </summary>
		void AdLoadFailed(int errorCode, string errorMessage);

		/// <summary>
		/// 광고 닫힘
		/// </summary>
		void AdClose();
	}
}


namespace IgawDisplayAd.NativeAd
{
	/// <summary>
	/// Native ad listener: success delivers the ad's text, image URLs and sizes as separate
	/// arguments, while failure gives a code and message.
	/// </summary>
	interface INativeAdEventCallbackListener{

		/// <summary>
		/// 광고 불러오기 완료.
		/// </summary>
		/// <param name="title">제목</param>
		/// <param name="iconImgURL">아이콘 이미지 url</param>
		/// <param name="iconHeight">아이콘 이미지 높이</param>
		/// <param name="iconWidth">아이콘 이미지  넓이</param>
		/// <param name="summary_description">요약 설명글</param>
		/// <param name="detail_description">자세한 설명글</param>
		/// <param name="screenshotsImgURL">스크린샷 이미지 url</param>
		/// <param name="screenShotsHeight">스크린샷 이미지 높이</param>
		/// <param name="screenShotsWidth">스크린샷 이미지 넓이</param>
		/// <param name="rating">별점</param>
		/// <param name="action">action 버튼 text</param>
		void AdLoadSuccess(string title, string iconImgURL, int iconHeight, int iconWidth,
			string summary_description, string detail_description, string screenshotsImgURL,
			int screenShotsHeight, int screenShotsWidth, string rating, string action);
	
		/// <summary>
		/// Ad load failed.
		/// </summary>
		/// <param name="errorCode">Error code.</param>
		/// <param name="errorMessage">Error message.</param>
		void AdLoadFailed(int errorCode, string errorMessage);
	}
}
