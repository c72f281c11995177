/*
 * Opens and closes a door through an Animator bool, optionally gated by this object's Condition,
 * and writes a story message and plays a door sound for each outcome. Start syncs the Animator to
 * isOpen, PlayAnimationClip decides whether the door may move, and doorToggle flips the state. All
 * the sound helpers share one AudioSource.
 */
using UnityEngine;

public class OpenDoor : MonoBehaviour
{
    public bool requiredCondition;

	public string startConditionName;
    public Animator anim;

	public bool isOpen = false;

	public AudioClip openDoor;
	public AudioClip closeDoor;
	public AudioClip lockedDoor;
	public AudioClip unlockDoor;

	private AudioSource audioSource;

	public int SuccessMessageId;
	public int FailMessageId;

	private int soundNum;

	void Start()
	{
		anim = transform.GetComponent<Animator> ();
		audioSource = transform.GetComponent<AudioSource> ();
		// Pushes the Inspector value of isOpen into the Animator, so the first toggle moves the
		// door the right way.
		anim.SetBool(startConditionName, isOpen);
    }


	void doorToggle(){
		if(isOpen == false){
			anim.SetBool (startConditionName, true);
			OpenSound ();
			isOpen = true;
		}else {
			anim.SetBool (startConditionName, false);
			// Closing falls back to the open sound when no close clip is set.
			if(closeDoor != null){
				CloseSound();
			}else{
				OpenSound ();
			}
			isOpen = false;
		}
	}

	//============================================================================================
	//    Запускает анимацию без провекри состояний
	//            запускать в событии ( animation event )
	public void PlayOnEvent()
	{
		anim.SetBool(startConditionName, true);
		isOpen = true;
		Debug.Log("test");
	}
	//============================================================================================
	public void PlayAnimationClip(Inventory inventory)
	{
		if (requiredCondition)
		{
            // CheckAllCondition writes its own message first, and the lines below replace it with
            // this door's success or fail text.
            if (GetComponent<Condition>().CheckAllCondition())
            {
				doorToggle();
				string message = TextDictionary.getStoryMessage(SuccessMessageId);
				TextMessage.messageTextArea.text = message;
			} else {
				string message = TextDictionary.getStoryMessage(FailMessageId);
				TextMessage.messageTextArea.text = message;
				LockedSound();
			}
		}else {
			doorToggle();
		}
	}

	public void OpenSound(){
		if (openDoor != null)
		{
			audioSource.volume = SoundControl.volumeSound;
			// Stop cuts any door sound still playing before the new one starts.
			audioSource.Stop();
			audioSource.PlayOneShot(openDoor);
		}
	}

	public void LockedSound(){
		if (lockedDoor != null)
		{
			audioSource.volume = SoundControl.volumeSound;
			audioSource.Stop();
			audioSource.PlayOneShot(lockedDoor);
		}
	}

	public void CloseSound(){
		if (closeDoor != null)
		{
			audioSource.volume = SoundControl.volumeSound;
			audioSource.Stop();
			audioSource.PlayOneShot(closeDoor);
		}
	}

	public void UnlockedSound(){
		if (unlockDoor != null)
		{
			audioSource.volume = SoundControl.volumeSound;
			audioSource.Stop();
			audioSource.PlayOneShot(unlockDoor);
		}
	}
}
