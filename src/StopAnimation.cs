/*
 * Sets the named stop bool to true on this object's Animator. The Animator is cached in Start, so
 * StopAnimationClip must be called after Start has run.
 */
using UnityEngine;

public class StopAnimation : MonoBehaviour
{
    public string stopConditionName;
    private Animator anim;

    void Start()
    {
        anim = transform.GetComponent<Animator>();
    }
    
//============================================================================================
    public void StopAnimationClip()
    {
        anim.SetBool(stopConditionName, true);
    }
}
