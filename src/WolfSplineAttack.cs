/*
 * Moves the wolf along a Bezier spline as an attack. StartAttack lifts the spline one level up the
 * hierarchy, pins its last control point to the player's current position and fires Attack.
 * FixedUpdate then advances progress in Once, Loop or ping-pong mode until ResetAttack sets
 * collided again.
 */
using UnityEngine;

public class WolfSplineAttack : MonoBehaviour {
	
	public BezierSpline spline;

	public bool inverse;
	public float duration;
	public bool lookForward;
	public SplineWalkerMode mode;

	public Animator animator;

	public float aimingSpeed = 4f;

	public bool collided;

	private float progress;
	private float targetProgress;
	private bool goingForward = true;
	
	public void ResetAttack () {
		progress = 0;
		collided = true;
	}

	public void StartAttack () {
		collided = false;
		// Reparenting with world position kept leaves the spline in place while the wolf moves
		// along it.
		spline.transform.SetParent(spline.transform.parent.parent, true);
		// Converted to the spline's local space, since control points are set relative to it.
		spline.SetControlPoint(3, spline.transform.InverseTransformPoint(SingletonBehaviour<MoosemanMarker>.Instance.transform.position));
		animator.SetTrigger ("Attack");
	}

	void FixedUpdate () {
		if (collided) {
			return;
		}
		if (goingForward) {
			progress += Time.deltaTime / duration;
			if (progress > 1f) {
				if (mode == SplineWalkerMode.Once) {
					progress = 1f;
				}
				else if (mode == SplineWalkerMode.Loop) {
					progress -= 1f;
				}
				else {
					// Ping-pong mirrors the overshoot, so progress 1.1 becomes 0.9 and starts
					// running back.
					progress = 2f - progress;
					goingForward = false;
				}
			}
		}
		else {
			progress -= Time.deltaTime / duration;
			if (progress < 0f) {
				progress = -progress;
				goingForward = true;
			}
		}

		Vector3 position = spline.GetPoint(inverse ? 1 - progress : progress);
		Vector3 prevPos = transform.position;
		transform.position = position;
		if (lookForward) {
			// Points from the new position back to the previous one, and the z angle is taken from
			// that vector.
			Vector3 lookDirection = prevPos - transform.position;
			float rotation = Mathf.Atan2(lookDirection.y, lookDirection.x) * Mathf.Rad2Deg;
			transform.rotation = Quaternion.Euler(0, 0, rotation);
		}
	}
}
