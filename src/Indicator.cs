using UnityEngine;

/// <summary>
/// Boot object: a turning spinner shown while the game talks to the server.
/// </summary>
public class Indicator : MonoBehaviour {

	public static Indicator instance;
	public bool isUse;

	GameObject spinner;

	void Awake () {
		if (instance != null) {
			Destroy(this.gameObject);
			return;
		}
		instance = this;
		DontDestroyOnLoad(this.gameObject);

		spinner = new GameObject("spinner");
		spinner.AddComponent<SpriteRenderer>();
		spinner.transform.parent = transform;
		spinner.SetActive(false);
	}

	void Update () {
		spinner.SetActive(isUse);
		if (isUse) {
			spinner.transform.eulerAngles += new Vector3(0f, 0f, -6f);
		}
	}
}
