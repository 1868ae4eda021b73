using UnityEngine;

public class NextStage : MonoBehaviour {

	public AudioSource audiosource;
	public AudioClip audioclip;

	// Use this for initialization
	void Start () {

		audiosource = GetComponent<AudioSource>();
		audioclip = Resources.Load<AudioClip>("Sound/SE/bottan_se");
		audiosource.clip = audioclip;

	}

	void OnMouseDown() {

		GameObject instance;
		// The clone's name is reset to "Story" to drop the "(Clone)" suffix.
		instance = Instantiate(Resources.Load("Prefabs/story/Story")) as GameObject;
		instance.name = "Story";

		audiosource.PlayOneShot(audioclip);
		
		// Destroys the parent, which includes this button; the one-shot sound plays from a source
		// that is destroyed with it.
		Destroy (transform.parent.gameObject);

	}
}
