/*
 * Plays the awake animation when its trigger is entered and the sleep animation when it is left.
 */
using UnityEngine;

public class MiteSpirit : DoubleEndedTriggerBehaviour {

    Animator animator;
    void Start()
    {
        animator = GetComponent<Animator>();
    }

    protected override void TriggerEnterAction()
    {
        // A zero duration switches states at once.
        animator.CrossFade(AnimationNames.AWAKE, 0);
    }

    protected override void TriggerExitAction()
    {
        animator.CrossFade(AnimationNames.TO_SLEEP, 0);
    }
}
