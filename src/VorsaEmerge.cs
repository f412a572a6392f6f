/*
 * When triggered, plays Vorsa's Emerge animation and runs a timed wind. The global wind starts and
 * every grass and animal animator gets ToWind. After duration seconds the wind stops, cameraBounds
 * is disabled and all of those animators get FromWind.
 */
using System.Collections;
using UnityEngine;

public class VorsaEmerge : TriggerBehaviour {

	public Animator[] grasses;
	public Animator[] animalObjs;
	public ParticleSystem psNormal;
	public GameObject cameraBounds;
	public Animator vorsaAnimator;

	public AudioFadeInOut sacrificeStart;

	public float duration;

	private Animator moosemanAnimator;

	private void Start() {
		moosemanAnimator = SingletonBehaviour<MoosemanMarker>.Instance.GetComponent<Animator>();
	}

	protected override void TriggerAction() {
		vorsaAnimator.SetTrigger("Emerge");
		StartCoroutine(StartWind());
	}

	public IEnumerator StartWind() {
		MoosemanUtil.StartWind();
		SetWind(true);
		// StopWind runs only if the coroutine survives the wait; deactivating this object ends it
		// first.
		yield return new WaitForSeconds(duration);
		StopWind();
	}

	private void SetWind(bool val) {
		foreach (Animator animator in grasses) {
			if (val) {
				animator.SetTrigger("ToWind");
			} else {
				animator.SetTrigger("FromWind");
			}
		}

		foreach (Animator animator in animalObjs) {
			if (val) {
				animator.SetTrigger("ToWind");
			} else {
				animator.SetTrigger("FromWind");
			}
		}
	}

	public void StopWind() {
		MoosemanUtil.StopWind();
		cameraBounds.SetActive(false);
		SetWind(false);
	}
}
