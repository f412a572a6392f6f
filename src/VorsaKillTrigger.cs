/*
 * Trigger that fires Kill on the Vorsa singleton's Animator.
 */
using UnityEngine;

public class VorsaKillTrigger : TriggerBehaviour {

	protected override void TriggerAction() {
		SingletonBehaviour<Vorsa>.Instance.GetComponent<Animator>().SetTrigger("Kill");
	}
}
