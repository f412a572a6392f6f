/*
 * Switches the global wind and every listed grass animator on or off together, through the public
 * StartWind and StopWind calls.
 */
using UnityEngine;

public class VorsaLanding : MonoBehaviour {

	public Animator[] grasses;

	private void Start() {
		
	}

	public void StartWind() {
		MoosemanUtil.StartWind();
		SetWind(true);
	}

	public void StopWind() {
		MoosemanUtil.StopWind();
		SetWind(false);
	}

	private void SetWind(bool val) {
		foreach (Animator animator in grasses) {
			if(val) {
				animator.SetTrigger("ToWind");
			}else {
				animator.SetTrigger("FromWind");
			}
		}
	}
}
