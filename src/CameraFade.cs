using UnityEngine;

/// <summary>
/// A full-screen colour overlay drawn with GUI, faded in or out; calls back once when done.
/// </summary>
public class CameraFade : MonoBehaviour {

	static Texture2D texture;

	Color color;
	bool isFadeIn;
	float duration;
	float delay;
	float timer;
	System.Action onFinish;
	bool is_end;

	public static void StartAlphaFade (Color color, bool isFadeIn, float duration, float delay) {
		StartAlphaFade(color, isFadeIn, duration, delay, null);
	}

	// Fade in: alpha 1 to 0; fade out: 0 to 1. Reuses this scene's fade, dropping its callback.
	public static void StartAlphaFade (Color color, bool isFadeIn, float duration, float delay, System.Action onFinish) {
		GameObject go = GameObject.Find("CameraFade");
		if (go == null) {
			go = new GameObject("CameraFade");
		}
		CameraFade fade = go.GetComponent<CameraFade>();
		if (fade == null) {
			fade = go.AddComponent<CameraFade>();
		}
		fade.color = color;
		fade.isFadeIn = isFadeIn;
		fade.duration = duration;
		fade.delay = delay;
		fade.onFinish = onFinish;
		fade.timer = 0f;
		fade.is_end = false;
	}

	void Update () {
		if (is_end) {
			return;
		}
		timer += Time.deltaTime;
		if (timer >= delay + duration) {
			// Cleared before the call, which may start another fade.
			is_end = true;
			System.Action finish = onFinish;
			onFinish = null;
			if (finish != null) {
				finish();
			}
		}
	}

	void OnGUI () {
		// 0 before the delay ends, 1 when done; duration 0 goes at once.
		float t = timer >= delay ? 1f : 0f;
		if (duration > 0f) {
			t = Mathf.Clamp01((timer - delay) / duration);
		}
		float alpha = isFadeIn ? 1f - t : t;
		if (alpha <= 0f) {
			return;
		}
		if (texture == null) {
			texture = new Texture2D(1, 1);
			texture.SetPixel(0, 0, Color.white);
			texture.Apply();
		}
		Color old = GUI.color;
		GUI.color = new Color(color.r, color.g, color.b, alpha);
		GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), texture);
		GUI.color = old;
	}
}
