/*
 * Pulses this object's sprite, or its TextMesh if it has no sprite, in color. The alpha swings
 * between 0 and 1 as a sine of a phase advanced by FadeSpeed each frame.
 */
using UnityEngine;

public class SpriteFlash : MonoBehaviour {


	public float FadeSpeed;
	public Color color;

	private float FadePhase = 0;

		
	// Use this for initialization
	void Start () {
		FadePhase = 0;	
	}
	
	// Update is called once per frame
	void Update () {

		FadePhase += FadeSpeed;
		if (FadePhase > Mathf.PI) {
			FadePhase -= Mathf.PI * 2;
		} else if (FadePhase < -Mathf.PI) {
			FadePhase += Mathf.PI * 2;
		}
		// Phase 0 gives alpha 0.5, π/2 gives 1, and −π/2 gives 0.
		float alpha = 0.5f + Mathf.Sin(FadePhase) * 0.5f;

		// 着いているオブジェのスプライトが「画像得点」なのかの判定。
		if (GetComponent<SpriteRenderer> () != null) {
			SpriteRenderer rend = GetComponent<SpriteRenderer>();
			rend.color = new Color(color.r, color.g, color.b, alpha);
		} else if (GetComponent<TextMesh> () != null) {
			TextMesh tex = GetComponent<TextMesh> ();
			tex.color = new Color(color.r, color.g, color.b, alpha);
		}
	}

}
