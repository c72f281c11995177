/*
 * Plays the music for the current scene on the third AudioSource and one-off sounds on the first.
 * Awake covers the scene the object starts in, and OnLevelWasLoaded covers each later load.
 */
using UnityEngine;

public class ChangeMusic : MonoBehaviour
{
	public AudioClip successSound;
	public float delay;
    public AudioClip undergroundSceneMusic;
    public AudioClip mainSceneMusic;
    public AudioClip menuMusic;
    public AudioClip secretRoomMusic;
    private AudioSource[] audioSources;
    private AudioSource musicSource;
    private AudioSource soundSource;

	void Awake()
	{
		audioSources = GetComponents<AudioSource>();
        soundSource = audioSources[0];
		// The object needs at least three AudioSources, because music always goes to the third.
		musicSource = audioSources[2];
        if (Application.loadedLevelName == "main"){
            ChangeMusicTrack(mainSceneMusic);
        } else if (Application.loadedLevelName == "underground"){
            ChangeMusicTrack(undergroundSceneMusic);
        }
	}
    
    void OnLevelWasLoaded(int level) {
        if (Application.loadedLevelName == "main"){
            ChangeMusicTrack(mainSceneMusic);
        } else if (Application.loadedLevelName == "underground"){
            ChangeMusicTrack(undergroundSceneMusic);
        }
    }
    
    public void ChangeMusicTrack(AudioClip clip)
	{
		musicSource.Stop();
		musicSource.clip = clip;
		// Stop ends the previous track, and the new clip then starts after delay seconds.
		musicSource.PlayDelayed(delay);
	}

	public void ChangeSound(AudioClip clip)
	{
		soundSource.Stop();
		soundSource.clip = clip;
		soundSource.PlayDelayed(delay);
	}
}
