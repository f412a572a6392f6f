/*
 * Singleton that fires the animator triggers for a found collectible or for the first collectible
 * found.
 */
using UnityEngine;

public class CollectibleIndicator : SingletonBehaviour<CollectibleIndicator> {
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
