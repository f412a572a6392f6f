/*
 * Patrols the wolf inside a roaming area. While the spline attack is marked collided and freeze is
 * off, Update turns the wolf at the bound it faces and sets horizontal velocity to currentSpeed
 * times facing. facing (1 or -1) gives the direction of travel, while the x scale sign, changed
 * only by Flip, gives where the sprite looks. Player death puts the spline back under the wolf and
 * moves the wolf to startPosition. It also resets the animator, attack, facing and triggers, then
 * turns the wolf to the player again.
 */
using UnityEngine;

public class WolfWalk : MonoBehaviour {

	public bool freeze;
	public int facing = 1;
	public float turnAroundDelay = 1.5f;

	public Transform spline;
	public Transform startPosition;
	public WolfSplineAttack splineAttack;

	public float speed;
	
	public Animator animator;
	public bool forceChase;
	public bool startWalking;
	[ReadOnly]
	public float currentSpeed;

	public ZombieRoamingArea zombieRoamingArea;
	public WolfAttackTrigger attackTrigger;
	public WolfWalkTrigger walkTrigger;

	private Rigidbody2D rigidbody;
	private int defaultFacing;
	private float defaultScaleX;
	private float elapsed;

	private void Start() {
		rigidbody = GetComponent<Rigidbody2D>();
		defaultFacing = facing;
		defaultScaleX = transform.localScale.x;
		SingletonBehaviour<MoosemanDeath>.Instance.SubscribeAction(ResetWolf);
		InitFacing();
		if (startWalking) {
			StartWalk();
		}
	}

	private void OnDestroy() {
		SingletonBehaviour<MoosemanDeath>.Instance.UnsubscribeAction(ResetWolf);
	}

	private void InitFacing() {
		// If the player is to the left, the sprite and the facing sign are reversed together, so
		// facing and scale stay in step.
		if (SingletonBehaviour<MoosemanMarker>.Instance.transform.position.x < transform.position.x) {
			Flip();
			facing = facing*-1;
		}
	}

	private void ResetAllTriggers() {
		animator.ResetTrigger("Attack");
		animator.ResetTrigger("Walk");
		animator.ResetTrigger("Wait");
		animator.ResetTrigger("Dead");
		animator.ResetTrigger("Turn");
	}

	private void ResetWolf() {
		spline.SetParent(transform, true);
		spline.transform.localPosition = Vector3.zero;
		transform.position = startPosition.position;
		Stop();
		if (startWalking) {
			ResetAllTriggers();
			StartWalk();
		} else {
			animator.SetTrigger("Wait");
		}
		// ResetAttack sets collided, which lets Update resume walking.
		GetComponent<WolfSplineAttack>().ResetAttack();
		ResetFacing();
		ResetTriggers();
		// InitFacing runs after ResetFacing so it starts again from the default orientation.
		InitFacing();
	}

	public void Stop() {
		rigidbody.velocity = Vector2.zero;
		currentSpeed = 0;
	}

	private void ResetTriggers() {
		walkTrigger.ResetTrigger();
		attackTrigger.ResetTrigger();
	}

	public void ResetFacing() {
		facing = defaultFacing;
		transform.localScale = new Vector3(defaultScaleX, transform.localScale.y, transform.localScale.z);
	}

	public bool FacingLeft() {
		return transform.localScale.x < 0;
	}

	public void StopZombie() {
		rigidbody.velocity = Vector2.zero;
		currentSpeed = 0;
	}

	public void SetZeroSpeed() {
		currentSpeed = 0;
	}

	public void SetRegularSpeed() {
		currentSpeed = speed;
	}
	
	public void StartWalk() {
		if (freeze)
			return;
		SetRegularSpeed();
		animator.SetTrigger("Walk");
	}

	public void TurnAround() {
		// Turn fires on every call, but the direction flips only after turnAroundDelay seconds
		// since the last flip, or at once under forceChase. For example, with a 1.5 s delay a call
		// 0.4 s after a flip only animates.
		animator.SetTrigger("Turn");
		if (elapsed < turnAroundDelay && !forceChase)
			return;
		elapsed = 0;
		facing = facing * -1;
	}

	public void Flip() {
		Vector3 scale = transform.localScale;
		transform.localScale = new Vector3(scale.x * -1f, scale.y, scale.z);
	}

	private void Update() {
		// collided is false while the spline attack runs, so walking stays idle until ResetAttack.
		if (!splineAttack.collided || freeze) {
			return;
		}

		// The bound checked comes from the sprite's scale, not from facing.
		if(transform.localScale.x < 0) {
			if(transform.position.x <= zombieRoamingArea.LeftBoundX()) {
				TurnAround();
			}
		}else {
			if(transform.position.x >= zombieRoamingArea.RightBoundX()) {
				TurnAround();
			}
		}
		elapsed += Time.deltaTime;
		rigidbody.velocity = new Vector2(currentSpeed*facing, rigidbody.velocity.y);
	}
}
