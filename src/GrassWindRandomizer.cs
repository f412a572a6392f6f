/*
 * Jumps the named animation to a random normalized time once each time it starts playing, so
 * instances begin at different points.
 */
using UnityEngine;

public class GrassWindRandomizer : MonoBehaviour {
	public string animationName;
	
	private bool randomized;
	private Animator animator;

	private void Start() {
		animator = GetComponent<Animator>();
	}

	public void RandomizeStartTime() {
		animator.Play(animationName, 0, Random.Range(0f, 1f));
	}

	private void Update() {
		if(MoosemanUtil.PlayingAnimationClip(animator, animationName) && !randomized) {
			randomized = true;
			RandomizeStartTime();
		}
		// Clearing the flag once the clip stops lets its next playback be randomized again.
		if(randomized && !MoosemanUtil.PlayingAnimationClip(animator, animationName)) {
			randomized = false;
		}
	}
}
