/*
 * Trigger that launches the linked wolf spline attack.
 */
using UnityEngine;

public class WolfAttackTrigger : TriggerBehaviour {

	public WolfSplineAttack splineAttack;

	protected override void TriggerAction() {
		splineAttack.StartAttack();
	}
}
