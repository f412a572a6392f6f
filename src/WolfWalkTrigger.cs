/*
 * Trigger that starts the linked wolf walking unless it is frozen.
 */
using UnityEngine;

public class WolfWalkTrigger : TriggerBehaviour
{
	public WolfWalk wolfWalk;

	protected override void TriggerAction() {
		wolfWalk.StartWalk();
	}
}
