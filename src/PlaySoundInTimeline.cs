/*
 * Plays clips from audios on the first AudioSource of this object, stops that source, and swaps
 * each clip for its language-specific voiceover from Resources.
 */
using UnityEngine;

public class PlaySoundInTimeline : MonoBehaviour {

	public AudioClip[] audios;

	AudioSource[] AudioSources;
	string name;



	public void Start () {
	
		AudioSources = GetComponents<AudioSource>();

	}
	
	public void PlayAnimSound(int num) {

		AudioSources[0].volume = SoundControl.volumeSound;
		AudioSources[0].clip = audios[num];
		AudioSources[0].PlayOneShot(audios[num]);
	}


	public void StopAnimSound(int num) {
		
		AudioSources[0].Stop();
		AudioSources[0].clip = null;

	}

	//called by TextDictionary after each language change
	public void SwitchVoiceLanguage() {
		for (int i = 0; i < audios.Length; i++) {
			if (audios[i] != null) {
				// Language 1 appends _EN (greeting becomes greeting_EN) and language 0 strips it.
				// Any other value reuses the name left by the previous clip.
				if(TextDictionary.currentLanguage == 1) {
					name = audios[i].name + "_EN";
				}
				else if (TextDictionary.currentLanguage == 0) {
					name = audios[i].name.Replace("_EN", string.Empty);
				}

				var audioExsist = Resources.Load("sound/voiceover/" + name) as AudioClip;

				// If no resource exists at that path, the current clip is kept.
				if(audioExsist != null) {
					audios[i] = audioExsist;
				}
			}
			
		}

	}

	
}
