/*
 * On player death, moves the zombie to its roaming area's start position, but only while this
 * component is enabled. It restarts each enabled animation start-time config and randomizer on the
 * parent by toggling it off and on. One second later it re-arms the kill spawn.
 */
using System.Collections;
using UnityEngine;

public class Zombie : MonoBehaviour {

	public ZombieKillSpawn killSpawn;

	private void Awake() {
		SingletonBehaviour<MoosemanDeath>.Instance.SubscribeAction(Kill);
	}

	public void Kill() {
		// The delay keeps the kill spawn from re-arming until a second after the reset.
		StartCoroutine(ResetTrigger());
		ResetZombiePosition();
		ResetAnimationState();
	}

	private IEnumerator ResetTrigger() {
		yield return new WaitForSeconds(1f);
		killSpawn.ResetTrigger();
	}

	public void ResetZombiePosition() {
		if(enabled)
			transform.position = killSpawn.zombieRoamingArea.StartPosition();
	}

	private void ResetAnimationState() {
		AnimationStartTimeConfig[] configs = transform.parent.GetComponents<AnimationStartTimeConfig>();
		foreach(AnimationStartTimeConfig config in configs) {
			if (config.enabled) {
				config.enabled = false;
				config.enabled = true;
			}
		}
		AnimationStartTimeRandomizer[] ars = transform.parent.GetComponents<AnimationStartTimeRandomizer>();
		foreach (AnimationStartTimeRandomizer ar in ars) {
			if (ar.enabled) {
				ar.enabled = false;
				ar.enabled = true;
			}
		}
	}
}
