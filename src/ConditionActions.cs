/*
 * Performs the feedback for InventoryCondition and TargetsCondition: success, fail and completed
 * actions. Each action can set Animator bools on this or a target object, write a story message,
 * and play sounds through the player's SoundControl, each part switched on by its own flag.
 */
using UnityEngine;

public class ConditionActions : MonoBehaviour {

	public bool PlayAnimation;
	public string AnimationSuccessName;
	public string AnimationCompletedName;
    public bool repeatAnimation;

	public bool PlayTargetAnimation;
	public GameObject TargetAnimationObject;
	public string TargetAnimationName;
	
	public bool ActionText;
	public int FailMessageId;
    public int SuccessMessageId;
    public int CompletedMessageId;

	public bool PlaySound;
	public AudioClip SuccessSound;
	public AudioClip FailSound;

	public bool PlayTargetSound;
	public AudioClip TargetSuccessSound;
	public AudioClip TargetFailSound;
		
	public void DoSuccessAction()
	{
		if(PlayAnimation)
		{
			GetComponent<Animator> ().SetBool (AnimationSuccessName, true);
		}
		if(PlayTargetAnimation)
		{
			TargetAnimationObject.GetComponent<Animator> ().SetBool (TargetAnimationName, true);
		}
		if(ActionText)
		{
			ChangePlayerText(SuccessMessageId);
		}
		// Sounds go through the player's SoundControl, not through an AudioSource on this object.
		if (PlaySound && SuccessSound != null)
		{
			GameObject player = GameObject.FindWithTag ("Player");
			player.GetComponent<SoundControl>().PlayActionSound(SuccessSound);
		}
		if (PlayTargetSound && TargetSuccessSound != null)
		{
			GameObject player = GameObject.FindWithTag ("Player");
			player.GetComponent<SoundControl>().PlayActionSound(TargetSuccessSound);
		}
	}
	
	public void DoFailAction()
	{
		// A failed check never animates; it only writes the fail message and plays the fail sound.
		if(ActionText)
		{
			ChangePlayerText(FailMessageId);
		}
		if (PlaySound && FailSound != null)
		{
			GameObject player = GameObject.FindWithTag ("Player");
			player.GetComponent<SoundControl>().PlayActionSound(FailSound);
		}
	}
	
	public void DoCompletedAction()
	{
		if(ActionText)
		{
			ChangePlayerText(CompletedMessageId);
		}
		// The completed animation runs only when a completed bool name is set.
		if (PlayAnimation && AnimationCompletedName != string.Empty)
		{
            // With repeatAnimation, each completed call swaps which of the two bools is true.
            // Example: completed false becomes completed true and success false, and the next call
            // sets success true and completed false.
            if (repeatAnimation)
            {
                if (!GetComponent<Animator>().GetBool(AnimationCompletedName))
                {
                    GetComponent<Animator>().SetBool(AnimationCompletedName, true);
                    GetComponent<Animator>().SetBool(AnimationSuccessName, false);

                } else {
                    GetComponent<Animator>().SetBool(AnimationSuccessName, true);
                    GetComponent<Animator>().SetBool(AnimationCompletedName, false);

                }
            }else {
                // Without repeat, the completed bool is only ever set to true, so repeated calls
                // leave the state unchanged.
                GetComponent<Animator>().SetBool(AnimationCompletedName, true);
            }
		}
		if (PlaySound && SuccessSound != null && repeatAnimation)
		{
			GameObject player = GameObject.FindWithTag ("Player");
			player.GetComponent<SoundControl>().PlayActionSound(SuccessSound);
		}
	}

	public void ChangePlayerText(int textId)
	{
       string message = TextDictionary.getStoryMessage(textId);
       TextMessage.messageTextArea.text = message;
    }
}
