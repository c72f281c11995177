/*
 * Holds a success flag for one puzzle step. The flag is set from an inventory item, from other
 * Conditions all succeeding, from the player entering a trigger, or from setCondition.
 * CheckAllCondition and CheckAllConditionNoText try these sources in turn and are the usual entry
 * points. The first of them also writes story messages and plays the success sound or music once,
 * through the player's SoundControl.
 */
using UnityEngine;

public class Condition : MonoBehaviour
{
	public bool requiredInventoryItem;
	public int requiredItemId;
	public bool removeItemAfterSuces;

	public bool requiredTargetsConditions;
	public GameObject[] targetsConditions;

	public bool isEnterTrigger;
	public bool success = false;

	public bool showActionText;
	public int successMessageId;
	public int failMessageId;
	public int doneMessageId;

	public bool playSuccesSound;
	public AudioClip successSound;
	public AudioClip failSound;

	public bool changeMusic;
	public int musicTheme;

    private bool hasPlayed = false;

	//  Проверяет наличие объекта в инвентаре
    public bool CheckInventory()
    {
        if (requiredInventoryItem)
        {
			Inventory inventory = GameObject.FindGameObjectWithTag("Player").GetComponent<Inventory>();
			// The success check makes this a one-time claim: once success is true, the item is not
			// removed again and this returns false on later calls.
			if (inventory.CheckItemInInventory(requiredItemId) && success == false)
            {
                if (removeItemAfterSuces)
				{
					inventory.RemoveItem(requiredItemId);
				}
				success = true;
				return true;
			}
		}
		return false;
    }

    public bool CheckTargetCondition()
    {
        // Every target must carry a Condition, and an empty array passes at once and sets success.
        // Targets with showActionText also write their own message during this check.
        foreach (GameObject target in targetsConditions)
        {
            if (!target.GetComponent<Condition>().isSuccess())
            {
                return false;
            }
        }
		success = true;
        return true;
    }

    // Collider obvject.
    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player" && isEnterTrigger)
        {
			success = true;
			PlaySuccessSound();
			if(changeMusic){
                ChangeMusic();
            }
		}
    }

	/// <summary>
	/// Always writes a message, unlike isSuccess, which writes one only when showActionText is set.
	/// </summary>
	public bool isSuccessWithMessage()
	{
		if(success == true)
		{
			ChangePlayerText(successMessageId);
			return true;
		}else{
			ChangePlayerText(failMessageId);
			return false;
		}
	}

	public bool isSuccess()
	{
		if (success)
		{
			if (showActionText == true)
			{
				ChangePlayerText(successMessageId);
			}
			return true;
		}
		else
		{
			if (showActionText == true)
			{
				ChangePlayerText(failMessageId);
			}
			return false;
		}
	}

	//  Default condition.
	//  Check all required conditions.
	//  Providing action text.
	public bool CheckAllCondition()
	{
		// Order matters: targets first, then inventory, then the stored flag. A step that already
		// succeeded still passes when its sources no longer do. Example: the item was removed on
		// the first success, so the next CheckInventory fails, but isSuccess returns true.
		if(requiredTargetsConditions)
		{
			if(CheckTargetCondition())
			{
				ChangeActionTexts();

				return true;
			}
		}
		if(requiredInventoryItem)
		{
			if(CheckInventory())
			{
                ChangeActionTexts();

                return true;
			}
		}
		if (isSuccess())
		{
            ChangeActionTexts();
			return true;
		}
		else {
			// isSuccess may already have written the fail text if showActionText is set; this line
			// writes it again either way.
			ChangePlayerText(failMessageId);
			return false;
		}
	}

    // Default check without text messages
    public bool CheckAllConditionNoText()
    {
        if (requiredTargetsConditions)
        {
            if (CheckTargetCondition())
            {
                return true;
            }
        }
        if (requiredInventoryItem)
        {
            if (CheckInventory())
            {
                return true;
            }
        }
        if (isSuccess())
        {
            return true;
        }
        else {
            return false;
        }
    }

	public void ChangePlayerText(int textId)
	{
       string message = TextDictionary.getStoryMessage(textId);
       TextMessage.messageTextArea.text = message;
    }

	public void PlaySuccessSound()
	{
		if (successSound != null)
		{
			GameObject player = GameObject.FindWithTag("Player");
			player.GetComponent<SoundControl>().PlayActionSound(successSound);
		}
	}
    
	public void PlayFailSound()
	{
		if (failSound != null)
		{
			GameObject player = GameObject.FindWithTag("Player");
			player.GetComponent<SoundControl>().PlayActionSound(failSound);
		}
	}

	public void ChangeMusic()
	{
		GameObject player = GameObject.FindWithTag("Player");
		player.GetComponent<SoundControl>().ChangeMusic(musicTheme);
	}

    public void ChangeActionTexts()
    {
        // hasPlayed limits the success sound and music to the first pass; every later success
        // shows doneMessageId instead.
        if (hasPlayed)
        {
            ChangePlayerText(doneMessageId);
        }
        else {
            ChangePlayerText(successMessageId);
            PlaySuccessSound();
			if(changeMusic){
                ChangeMusic();
            }
            hasPlayed = true;
        }
    }

    public void setCondition(bool getBool)
    {
        success = getBool;
    }
}
