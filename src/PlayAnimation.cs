/*
 * Starts animations on this object's Animator by setting a named bool. It does so directly, when a
 * Condition check passes, or from Update once a polled Condition passes. It also plays indexed
 * clips from clip through the first or second AudioSource, for use from animation events. The
 * Animator and AudioSources are cached in Start, so these methods rely on Start having run.
 */
using UnityEngine;

public class PlayAnimation : MonoBehaviour
{
    public bool conditionStarter;

    public bool requiredThisCondition;
    public bool requiredItemInInventory;
    public int requiredItemId;

    public bool requiredObjectCondition;
    public GameObject objectCondition;
    public bool requiredChildCondition;

    public string startConditionName;
    private Animator anim;

    public AudioClip[] clip;
    private AudioSource[] audio; 

    private int soundNum;

    void Start()
    {
        anim = transform.GetComponent<Animator>();
        audio = transform.GetComponents<AudioSource>();
    }

    void Update()
    {
        // While conditionStarter is set, the Condition is re-checked every frame;
        // PlayConditionAnimation clears the flag on success, so the bool is set only once.
        if(conditionStarter == true)
        {
            PlayConditionAnimation();
        }
    }

    //============================================================================================
    //    Останавливает все анимации на этом объекте
    public void StopAnimation()
    {
        anim.enabled = false;
    }

    //============================================================================================
    //    Запускает анимацию без провекри состояний
    //            запускать в событии ( animation event )
    public void PlayOnEvent(string animationConditionName)
    {
        if (animationConditionName != null)
        {
            // A non-null name replaces startConditionName for good, so later calls without a name
            // use the last one given.
            startConditionName = animationConditionName;
        }
        anim.SetBool(startConditionName, true);
    }

    //============================================================================================
    //    Запускает анимацию с проверкой состояний Condition.cs
    public void PlayConditionAnimation()
    {
        if(GetComponent<Condition>().CheckAllConditionNoText() == true)
        {
            anim.SetBool(startConditionName, true);
            conditionStarter = false;
        }
    }

    //============================================================================================
    //   Запускает анимацию с проверкой состояний Condition.cs
    public void PlayAnimationClip(Inventory inventory, string animationConditionName)
    {
        if (animationConditionName != null)
        {
            startConditionName = animationConditionName;
        }
        // Only the first requirement flag that is set gets checked, in the order inventory, own
        // Condition, target object, child. With none set, the animation plays without any check.
        if (requiredItemInInventory) {
            if (GetComponent<Condition>().CheckInventory())
            {
                anim.SetBool(startConditionName, true);
            }
        } else if (requiredThisCondition) {
            if (GetComponent<Condition>().isSuccess())
            {
                anim.SetBool(startConditionName, true);
            }
        } else if (requiredObjectCondition && objectCondition != null) {
            // Both the target's Condition and its TargetsCondition are read here, and success from
            // either one sets the bool.
            if(objectCondition.GetComponent<Condition>().isSuccess()) {
                anim.SetBool(startConditionName, true);
            }
            if (objectCondition.GetComponent<TargetsCondition>().success) {
                anim.SetBool(startConditionName, true);
            }
        }else if (requiredChildCondition) {
            if (GetComponentInChildren<Condition>().isSuccess()) {
                anim.SetBool(startConditionName, true);
            }
        }else {
            anim.SetBool(startConditionName, true);
        }
    }

	//============================================================================================
	// Играть звук в событии AnimationEvent (PlaySound())
	public void PlaySound(int soundNum){
		// soundNum is an index into clip, so it must be in range; the first AudioSource plays the
		// clip after cutting any sound already playing.
		if (clip != null) {
			audio[0].volume = SoundControl.volumeSound;
			audio[0].clip = clip[soundNum];
			audio[0].Stop ();
			audio[0].PlayOneShot (clip [soundNum]);
		}
	}

	public void PlaySecondSound(int soundNum){
		if (clip != null) {
			// Uses the second AudioSource, so two sounds from this object can overlap; the object
			// needs at least two sources.
			audio[1].volume = SoundControl.volumeSound;
			audio[1].clip = clip[soundNum];
			audio[1].Stop ();
			audio[1].PlayOneShot (clip [soundNum]);
		}
	}

    public void StopSound(){
        audio[0].Stop();
    }

    public void StopSecondSound(){
        audio[1].Stop();
    }

    public void DisableAnimator()
    {
        Destroy(GetComponent<Animator>());
    }
}
