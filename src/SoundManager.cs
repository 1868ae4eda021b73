/*
 * Plays or stops this object's audio source, using the clip at the given index of sound.
 */
using UnityEngine;

	public class SoundManager : MonoBehaviour {
		
		public AudioClip[] sound;
		
		void Start () {}
		
    public void PlayAudio(int id)
    {
        audio.clip = sound[id];
        audio.Play();
    }

	public void StopAudio(int id){  
		audio.clip = sound[id];
        audio.Stop();
	}
}
