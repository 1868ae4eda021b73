/*
 * When this object is clicked, resumes through Pauser and plays the assigned clip once on its
 * AudioSource.
 */
using UnityEngine;

public class ButtonSound : MonoBehaviour {

	public AudioClip audioClip;



	AudioSource audioSource;

	// Use this for initialization
	void Start () {

		//サウンドをセット
		audioSource = this.gameObject.GetComponent<AudioSource>();
		audioSource.clip = audioClip;
	}

	void OnMouseDown()
	{
		Pauser.Resume();

		audioSource.PlayOneShot(audioClip);

	}

}
