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

		// The sound plays from its own object, as the parent, which includes this button, is
		// destroyed.
		AudioSource.PlayClipAtPoint(audioclip, transform.position);
		
		Destroy (transform.parent.gameObject);

	}
}
