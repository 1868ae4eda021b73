using UnityEngine;

namespace IgaworksUnityAOS.IgawLiveOpsPopupEventManager
{
	/// <summary>
	/// Listener for LiveOps popup clicks and close-button clicks.
	/// </summary>
	interface IgawLiveOpsPopupUnityEventListener
	{
		void onPopupClick(); // 팝업 클릭 시 호출

		void onCancelPopupBtnClick(); // 닫기 버튼 클릭 시 호출
	}
}
