/*
 * Holds the player's four AudioSources, used by index as music, hero sound, action sound and
 * voice, and plays theme tracks, hero clips and voice lines for other scripts. The scene name
 * picks the starting track: main plays track 0 and underground plays track 1. ChangeMusic sets a
 * flag that makes Update fade out the current track before the new one starts. Static volume
 * fields are shared with other scripts and applied by VolumeSound and VolumeMusic.
 */
using UnityEngine;
using System.Collections.Generic;



public class SoundControl : MonoBehaviour {
	
	AudioSource[] audioSources;

	AudioSource music;
	AudioSource heroSound;
	AudioSource actionSound;
	AudioSource voiceSound;
	
	public AudioClip[] heroClips;
	public AudioClip[] themesTracks;
	
	float cacheVolume;
	bool isFade = false;
	int musicTrack;

	List<string> heroClipsNames = new List<string> ();

	public static float volumeSound = 1f;
	public static float volumeMusic = 1f;

	float fadeTimer = 3f;

	/// <summary>
	/// Rebinds the sources and restarts the scene track after each level load, since Start runs
	/// only once per component.
	/// </summary>
	void OnLevelWasLoaded(int level)  {

		audioSources = GetComponents<AudioSource>();

		music = audioSources [0];
		heroSound = audioSources [1];
		actionSound = audioSources [2];
		voiceSound = audioSources [3];

		if (Application.loadedLevelName == "main") {
			PlayMusic (0);
		}
		
		else if (Application.loadedLevelName == "underground") {
			PlayMusic (1);	
		}

	}

	void Start () {

		
		audioSources = GetComponents<AudioSource>();
		
		music = audioSources [0];
		heroSound = audioSources [1];
		actionSound = audioSources [2];
		voiceSound = audioSources [3];

		// Base clip names are cached once, so later language switches rebuild each name from
		// scratch instead of stacking suffixes.
		foreach (AudioClip hero in heroClips) {
			heroClipsNames.Add(hero.name);
		}

		if (Application.loadedLevelName == "main") {
			PlayMusic (0);
		}

		else if (Application.loadedLevelName == "underground") {
			PlayMusic (1);	
		}
	

		// cacheVolume records the music level before any fade, so FadeMusic can restore it for the
		// next track.
		cacheVolume = music.volume;

		SwitchVoiceLanguage ();
	}

	void Update() {

		if (isFade) {
			FadeMusic();
		}

	}

	//hero action feedback sound
	public void PlayActionSound (AudioClip clip) {
		actionSound.PlayOneShot (clip);
	}
	
	
	//actually round1, round2, round 0 - game theme
	public void PlayMusic(int num) {

		music.clip = themesTracks[num];
		music.Play ();
	}
	
	public void ChangeMusic(int num){
		isFade = true;
		musicTrack = num;
	}

	
	//hero phisical sound, this is not steps
	public void PlayHeroSound(AudioClip clip, float delay) {

		heroSound.clip = clip;
		heroSound.PlayDelayed (delay);
	}

	public void PlayHeroAnimSound(int num) {
		
		heroSound.clip = heroClips[num];
		heroSound.PlayOneShot(heroClips[num]);
	}

	//hero voice
	public void PlayVoiceSound (int num) {
		voiceSound.clip = heroClips[num];
		voiceSound.Play ();
	}



	//scene events sound
	public void StopHeroSound () {
		heroSound.Stop ();
	}

	public void StopAllSounds () {
		heroSound.Stop ();
		voiceSound.Stop ();
		actionSound.Stop ();
		music.Stop ();
	}

	//set volume
	public void VolumeSound() {
		heroSound.volume = volumeSound;
		voiceSound.volume = volumeSound;
		actionSound.volume = volumeSound;
	}

	public void VolumeMusic() {
		music.volume = volumeMusic;
	}

	public void FadeMusic() {

		if (music.volume > 0) {
		
			// Volume drops by 0.2 per second, so a track at volume 1 fades in about 5 seconds
			// before the new track starts at cacheVolume.
			music.volume -= Time.deltaTime*0.2f;
		}

		else {
			isFade = false;
			music.Stop();
			music.volume = cacheVolume;
			music.clip = themesTracks[musicTrack];
			music.Play();
		}
	}

	//switch voice to english
	public void SwitchVoiceLanguage() {

		for(int i=0; i<heroClipsNames.Count; i++) {
			string clipName = heroClipsNames[i];
			if(TextDictionary.currentLanguage == 1) {
				clipName = heroClipsNames[i] + "_EN";
			}
			else if (TextDictionary.currentLanguage == 0) {
				clipName = heroClipsNames[i];
			}

			var audioExsist = Resources.Load("sound/voiceover/" + clipName) as AudioClip;
			
			if(audioExsist != null) {
				heroClips[i] = audioExsist;
			}
		}
	}
}
