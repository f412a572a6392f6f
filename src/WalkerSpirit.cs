/*
 * Moves an object between its starting point and a target by linear interpolation over flyTime
 * seconds. FlyTo starts a flight from the current position toward a point yOffset below the
 * target, playing a snap sound and the idle state on arrival. FlyBack returns the object to where
 * it started and plays idle there. Kill plays the death sound and destroy animation and freezes
 * all movement.
 */
using UnityEngine;

public class WalkerSpirit : MonoBehaviour {

	public float flyTime;
	public float yOffset;
	public AudioSource snapSound;
	public AudioSource deathSound;

	private Transform target;
	private Vector3 startPosition;
	private Vector3 beginPosition;
	private Vector3 returnStartPosition;
	private float flyStartTime;
	private Animator animator;

	private bool snapped;
	private bool killStarted;

	private void Start() {
		startPosition = transform.position;
		animator = GetComponent<Animator>();
		snapped = false;
	}

	public void FlyTo(Transform target) {
		beginPosition = transform.position;
		this.target = target;
		flyStartTime = Time.time;
		animator.CrossFade(AnimationNames.WALKER_FLY, 0);
	}

	public void FlyBack() {
		snapped = false;
		target = null;
		flyStartTime = Time.time;
		returnStartPosition = transform.position;
	}

	public void Kill() {
		deathSound.Play();
		killStarted = true;
		animator.CrossFade(AnimationNames.WALKER_DESTROY, 0);
	}

	public void Destroy() {
		Destroy(gameObject);
	}

	private void Update() {
		float elapsed = Time.time - flyStartTime;
		// Vector3.Lerp clamps t to 1, so after flyTime the object sits on the end point and the
		// approximate == checks below pass. For example, flyTime 0.5 with 0.25 s elapsed gives t
		// 0.5, halfway.
		float t = elapsed / flyTime;

		if (killStarted) {
			return;
		}

		if (target != null) {
			// Recomputed each frame, so a moving target is followed until the flight ends.
			Vector3 truePosition = new Vector3(target.position.x, target.position.y - yOffset, target.position.z);
			transform.position = Vector3.Lerp(beginPosition, truePosition, t);
			// snapped keeps the sound and crossfade to one play per flight.
			if (transform.position == truePosition && !snapped) {
				snapped = true;
				snapSound.Play();
				animator.CrossFade(AnimationNames.WALKER_IDLE, 0);
			}
		} else {
			if (transform.position != startPosition) {
				transform.position = Vector3.Lerp(returnStartPosition, startPosition, t);
			}
			if (transform.position == startPosition) {
				if(!animator.GetCurrentAnimatorStateInfo(0).IsName(AnimationNames.WALKER_IDLE)) {
					animator.CrossFade(AnimationNames.WALKER_IDLE, 0);
				}
			}
		}
	}
}
