/*
 * Singleton that fires the same two found-item triggers as CollectibleIndicator, on its own
 * animator.
 */
using UnityEngine;

public class MythIndicator : SingletonBehaviour<MythIndicator>
{
    public Animator animator;

    public void PlayAnimation()
    {
        animator.SetTrigger("CollectibleFound");
    }

    public void PlayFirstAnimation()
    {
        animator.SetTrigger("FirstCollectibleFound");
    }
}
