/*
 * Shared base for zombie states, giving cached access to the sibling walk, animator and state
 * machine components and to the player marker. Sight tests compare the x positions of the player
 * and zombie with the facing direction. Seeing the player also needs the roaming area entered and
 * the player's horizontal speed above 0.3. zombie and mooseman are assigned in Start, so these
 * checks need Start to have run.
 */
using UnityEngine;

public class ZombieStateBase : MonoBehaviour {

    private const float MOOSEMAN_SPEED_THRESHOLD = .3f;
    public ZombieRoamingArea zombieRoamingArea;

    protected MoosemanMarker mooseman;

    private ZombieWalk zombieWalk;
    /// <summary>
    /// Looked up on first use, so states can use it in OnEnable, which runs before Start.
    /// </summary>
    protected ZombieWalk ZombieWalk {
        get {
            if(zombieWalk == null) {
                zombieWalk = GetComponent<ZombieWalk>();
            }
            return zombieWalk;
        }
    }

	protected Zombie zombie;

	private Animator animator;
	protected Animator Animator {
        get {
            if (animator == null) {
                animator = GetComponent<Animator>();
            }
            return animator;
        }
    }

	private ZombieStateMachine zsm;
    protected ZombieStateMachine Zsm {
        get {
            if (zsm == null) {
                zsm = GetComponent<ZombieStateMachine>();
            }
            return zsm;
        }
    }

	private void Start () {
		zombie = GetComponent<Zombie>();
		zsm = GetComponent<ZombieStateMachine>();
		mooseman = SingletonBehaviour<MoosemanMarker>.Instance;
	}

    protected bool SeesMooseman() {
        // For example, a player moving at 0.2 in view of a zombie whose area is entered is still
        // not seen.
        return zombieRoamingArea.entered && CanBeSeen() && Mathf.Abs(mooseman.Rigidbody.velocity.x) > MOOSEMAN_SPEED_THRESHOLD;
    }

    protected bool CanBeSeen() {
        // Equal x positions count as out of view whichever way the zombie faces.
        return (mooseman.transform.position.x > zombie.transform.position.x && !ZombieWalk.FacingLeft())
            || mooseman.transform.position.x < zombie.transform.position.x && ZombieWalk.FacingLeft();
    }
}
