/*
 * Turning state: on entry it stops the zombie and fires the turn animation at turnSpeed. Its
 * public methods flip the walk direction and return the zombie to roaming. Seeing the player
 * moving switches straight to chasing.
 */
using UnityEngine;

public class ZombieTurnAroundState : ZombieStateBase {

    public float turnSpeed = 2;

    private void OnEnable() {
        Animator.SetTrigger(AnimationNames.TURN);
        Animator.SetFloat(AnimationNames.TURN_SPEED, turnSpeed);
        ZombieWalk.StopZombie();
    }

    public void TurnStateTurnAround() {
        ZombieWalk.TurnAround();
    }

    public void TurnStateToRoaming() {
        Zsm.ChangeState<ZombieRoamingState>();
    }

    private void Update() {
        if (SeesMooseman()) {
            Zsm.ChangeState<ZombieChasePlayerState>();
        }
    }
}
