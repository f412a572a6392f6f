/*
 * Chase state of the zombie state machine. On entry it clears its timer, plays the kill sound and
 * starts the chase transition animation. Each frame it keeps the chase animation going, enables
 * the kill spawn after killDelay and keeps the zombie turned toward the player. Unless the chase
 * is forced, it also shifts the camera to the side the zombie faces. It returns to roaming when
 * the player is out of range or sight after minChaseTime, unless a forced chase applies. On exit
 * it hides the kill spawn and stops the zombie.
 */
using UnityEngine;

public class ZombieChasePlayerState : ZombieStateBase {

    public KillSpawn killSpawn;

    public float chaseDistance;
    public float minChaseTime;
    public float killDelay;

    public AudioSource killSound;

    private float elapsed;

    private void OnEnable() {
        elapsed = 0;
        killSound.Play();
        Animator.Play(AnimationNames.CHASE_PLAYER_TRANSITION, 0);
    }

    public void ExitChaseOnKill() {
        Zsm.ChangeState<ZombieRoamingState>();
    }

    private void OnDisable() {
        killSpawn.gameObject.SetActive(false);
        ZombieWalk.StopZombie();
    }

    private bool ForcedChase() {
        // A forced chase holds only while the player is not immune to death.
        return ZombieWalk.forceChase && !SingletonBehaviour<MoosemanDeath>.Instance.immuneToDeath;
    }

    private void CheckAnimation() {
        // Replays the transition only when neither it nor the chase loop is current, so a
        // transition already playing is not restarted.
        if(!Animator.GetCurrentAnimatorStateInfo(0).IsName(AnimationNames.CHASE_PLAYER_TRANSITION)) {
            if (!Animator.GetCurrentAnimatorStateInfo(0).IsName(AnimationNames.CHASE_PLAYER)) {
                Animator.Play(AnimationNames.CHASE_PLAYER_TRANSITION, 0);
            }
        }
    }

    private void Update() {
        CheckAnimation();
        elapsed += Time.deltaTime;
        ActivateDeathCollider();
        float zombieX = ZombieWalk.transform.position.x;
        float moosemanX = mooseman.transform.position.x;
        if (LostMooseman(zombieX, moosemanX) && !ForcedChase()) {
            Zsm.ChangeState<ZombieRoamingState>();
            return;
        }

        FaceTowardsPlayer(zombieX, moosemanX);

        if (ZombieWalk.forceChase) {
            return;
        }
        if (ZombieWalk.FacingLeft()) {
            SingletonBehaviour<SmoothCamera2D>.Instance.LeftPosition();
        } else {
            SingletonBehaviour<SmoothCamera2D>.Instance.RightPosition();
        }
    }

    private void ActivateDeathCollider() {
        // The kill spawn is switched on once, killDelay seconds into the chase, and switched off
        // again in OnDisable.
        if(elapsed > killDelay && !killSpawn.isActiveAndEnabled) {
            killSpawn.gameObject.SetActive(true);
        }
    }

    private bool LostMooseman(float zombieX, float moosemanX) {
        // Both range and sight loss wait for minChaseTime. For example, with chaseDistance 5 and
        // minChaseTime 2, a player 6 units away at 1.5 s is still chased.
        return (Mathf.Abs(zombieX - moosemanX) > chaseDistance || !CanBeSeen()) && elapsed > minChaseTime;
    }

    private void SwitchToRoaming(float zombieX, float moosemanX) {
        
    }

    private void FaceTowardsPlayer(float zombieX, float moosemanX) {
        if (ZombieWalk.FacingLeft()) {
            if (zombieX <= moosemanX) {
                ZombieWalk.TurnAround();
            }
        } else {
            if (zombieX >= moosemanX) {
                ZombieWalk.TurnAround();
            }
        }
    }
}
