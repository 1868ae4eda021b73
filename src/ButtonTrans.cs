using UnityEngine;

public class ButtonTrans : MonoBehaviour {

	public AudioClip audioClip;

	public string transition_name = "trans";

	AudioSource audioSource;

	// Use this for initialization
	void Start () {

		//サウンドをセット
		audioSource = this.gameObject.GetComponent<AudioSource>();
		// Needs an AudioSource on the same object.
		audioSource.clip = audioClip;
	}
	
	// Update is called once per frame
	void Update () {
	}


	void OnMouseDown()
	{

		// The scene change is requested before the sound starts.
		SceneChanger.ChangeScene(transition_name);

		audioSource.PlayOneShot(audioClip);

	}
}
