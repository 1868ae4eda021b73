/*
 * Acts as a pause button. A click while not paused pauses all Pausers, plays a sound and spawns
 * play and title buttons over a background placed around bottan_pos. Update removes that overlay
 * once Pauser.is_pause has been cleared elsewhere, for example by the play button's Resume.
 */
using UnityEngine;

public class PauserButtonPause : MonoBehaviour {

	public AudioClip audioClip;	
	private AudioSource audioSource;

	private Object play_obj;
	private Object retry_obj;
	private Object bg_obj;

	public Vector2 bottan_pos;

	/// <summary>
	/// Kept apart from Pauser.is_pause so Update can see a resume and destroy the overlay only
	/// once.
	/// </summary>
	public static bool is_pause = false;
	
	void Start () {
		audioSource = gameObject.GetComponent<AudioSource>();
		audioSource.clip = audioClip;

		Application.targetFrameRate = 60;
	}
	
	void Update () {
		if(!Pauser.is_pause && is_pause){
			PauserButtonPause.is_pause = false;
			Object.Destroy(play_obj);
			Object.Destroy(retry_obj);
			Object.Destroy(bg_obj);
		}
	}

	void OnMouseDown(){
		if(!is_pause){
			PauserButtonPause.is_pause = true;
			Pauser.Pause ();

			// The two buttons sit 0.5 above and below bottan_pos, with the background between
			// them, 9 and 8 units toward negative z from this button.
			play_obj = GameObject.Instantiate(Resources.Load("Prefabs/Bottan/play") as GameObject, new Vector3(this.bottan_pos.x,this.bottan_pos.y+0.5f,this.transform.position.z-9.0f),Quaternion.identity);
			retry_obj = GameObject.Instantiate(Resources.Load("Prefabs/Bottan/title") as GameObject, new Vector3(this.bottan_pos.x,this.bottan_pos.y-0.5f,this.transform.position.z-9.0f),Quaternion.identity);
			bg_obj = GameObject.Instantiate(Resources.Load("Prefabs/pause_bg") as GameObject , new Vector3(this.bottan_pos.x,this.bottan_pos.y,this.transform.position.z-8.0f),Quaternion.identity);

			audioSource.PlayOneShot(audioClip);
		}
	}
}
