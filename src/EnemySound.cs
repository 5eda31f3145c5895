/*
 * Plays an enemy's attack or death clip on its AudioSource, ignoring requests while sound is off
 * or a clip is still playing.
 */
using UnityEngine;

public class EnemySound : MonoBehaviour {


	public AudioClip attack;
	public AudioClip dead;


	private AudioSource audioSource;

	private void Start () {

		audioSource = GetComponent<AudioSource> ();

	}


	public void SetAudio(int i){
		

		if (!DataInfo.Instance.isSound) {
			return;
		}

		if (audioSource.isPlaying) {
			return;
		}

		// Any value other than 1, including 0, plays the death clip.
		if (i == 1) {

			audioSource.clip = attack;
			audioSource.Play ();

		} else {

			audioSource.clip = dead;
			audioSource.Play ();

		}
			
	}

	

}
