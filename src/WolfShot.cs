/*
 * When an object named ArrowTrigger enters this collider, destroys that object's grandparent and
 * kills the wolf. The kill removes the walk, jump and death trigger components, this object and
 * missedTrigger's object, fires Dead and stops the walk.
 */
using UnityEngine;

public class WolfShot : MonoBehaviour {

	public Animator animator;
	public TriggerBehaviour walkTrigger;
	public TriggerBehaviour jumpTrigger;
	public TriggerBehaviour missedTrigger;
	public TriggerBehaviour deathTrigger;
	public WolfWalk wolfWalk;

	private void Shot(float coeff) {
		// These remove only the trigger components, whereas missedTrigger loses its whole
		// GameObject.
		Destroy(walkTrigger);
		Destroy(jumpTrigger);
		Destroy(deathTrigger);
		animator.SetTrigger("Dead");
		Destroy(gameObject);
		if (missedTrigger != null)
			Destroy(missedTrigger.gameObject);
		wolfWalk.Stop();
	}

	private void OnTriggerEnter2D(Collider2D other) {
		if (other.name != "ArrowTrigger") {
			return;
		}
		Destroy(other.transform.parent.parent.gameObject);
		float coeff = GetDirectionCoeff();
		Shot(coeff);
	}

	private float GetDirectionCoeff() {
		return (wolfWalk.transform.position.x > SingletonBehaviour<MoosemanMarker>.Instance.transform.position.x) ? 1 : -1;
	}
}
