/*
 * Trigger that ends the chase by calling StopChase on vcah.
 */
using UnityEngine;

public class VoipelChaseEnd : TriggerBehaviour {

	public VoipelChaseAnimationHelper vcah;

	protected override void TriggerAction() {
		vcah.StopChase();
	}
}
