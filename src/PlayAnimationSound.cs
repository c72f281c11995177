/*
 * Lets animation events pick a clip from audios and play it on one of this object's AudioSource
 * components, both chosen by index.
 */
using UnityEngine;

public class PlayAnimationSound : MonoBehaviour {

	public AudioClip[] audios;

	AudioSource[] AudioSources;


	public void Start () {
	
		AudioSources = GetComponents<AudioSource>();

	}


	//use this function for animator aventions
	public void PlayAnimSound(int num, int audioSourceNum) {
		
		AudioSources[audioSourceNum].clip = audios[num];

		AudioSources[audioSourceNum].Play();
	}
	
}
