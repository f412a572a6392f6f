/*
 * When triggered, makes the linked walking bear perform its leap.
 */
using UnityEngine;

public class BearDeathTrigger : TriggerBehaviour {

    public BearWalkAnimationScripts bear;

    protected override void TriggerAction()
    {
        bear.Leap();
    }
}
