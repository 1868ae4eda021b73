using UnityEngine;

public class SimpleNext : MonoBehaviour {

	public AudioSource audiosource;
	public AudioClip audioclip;

	// Use this for initialization
	void Start () {

		audiosource = GetComponent<AudioSource>();
		audioclip = Resources.Load<AudioClip>("Sound/SE/bottan_se");
		audiosource.clip = audioclip;

	}

	void OnMouseDown() {
		// The sound plays from its own object, as this button goes with its parent.
		AudioSource.PlayClipAtPoint(audioclip, transform.position);

		// Destroys the parent holding this button before switching to "02.select".
		Destroy (transform.parent.gameObject);
		SceneChanger.ChangeScene ("02.select");
	}
}
