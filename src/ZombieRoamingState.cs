/*
 * Roaming state: on entry it fires Wait and clears its timer. Each frame it changes to turning at
 * the bound the zombie faces. It changes to chasing when the player is seen moving after
 * minRoamingTime, or, under a forced chase without death immunity, when the player is merely in
 * view.
 */
using UnityEngine;

public class ZombieRoamingState : ZombieStateBase {

	public float minRoamingTime;

	private float elapsed;

    private void OnEnable() {
        Animator.SetTrigger(AnimationNames.WAIT);
		elapsed = 0;
    }

	private void Update() {
		elapsed += Time.deltaTime;
		float x = zombie.transform.position.x;
		if (ZombieWalk.FacingLeft()) {
			if (x <= zombieRoamingArea.LeftBoundX()) {
				Zsm.ChangeState<ZombieTurnAroundState>();
			}
		} else {
			if (x >= zombieRoamingArea.RightBoundX()) {
				Zsm.ChangeState<ZombieTurnAroundState>();
			}
		}

		if ((SeesMooseman() && elapsed > minRoamingTime)
			|| (CanBeSeen() && ZombieWalk.forceChase && !SingletonBehaviour<MoosemanDeath>.Instance.immuneToDeath)) {
            Zsm.ChangeState<ZombieChasePlayerState>();
		}
	}
}
