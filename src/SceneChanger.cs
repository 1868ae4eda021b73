/*
 * Scene changes are requested through the static ChangeScene and carried out by an instance's
 * Update, which starts a fade-out once and loads the requested scene when the fade ends.
 */
using UnityEngine;

public class SceneChanger : MonoBehaviour {

	private static string RequestNextSceneName = string.Empty;
	private static bool RequestMoveScene;
	public Color FadeColor = new Color( 1.0f, 1.0f, 1.0f, 1.0f );
	public float FadeOutWaitTime;
	public float FadeOutDelayTime;
	private bool MoveScene;

	void Start () {
		if( FadeColor.a == 0.0f ) {
			FadeColor.a = 1.0f;
		}

		// シーン変更のリクエストクリア
		RequestMoveScene = false;
		// Any ChangeScene call made before this instance starts is dropped here.
		MoveScene = false;
		RequestNextSceneName = string.Empty;
	}

	// Update is called once per frame
	void Update () {
		if( RequestMoveScene ) {
			if( MoveScene == false ) {
				CameraFade.StartAlphaFade( FadeColor, false, FadeOutWaitTime, FadeOutDelayTime, delegate() {
					Application.LoadLevel( RequestNextSceneName );
				} );
				// Without this flag, every later frame would start the fade again.
				MoveScene = true;
			}
		}
	}

	void onDestroy(){
	}

	/********************/
	/* 任意のシーン移動 */
	/********************/
	public static void ChangeScene( string NextScene ) {
		RequestMoveScene = true;
		RequestNextSceneName = NextScene;
	}
}
