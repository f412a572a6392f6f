/*
 * Shows a death effect by setting an optional hint text, firing the Animator's "Play" trigger and
 * starting the audio source; the animator is fetched in Start, so Play needs Start to have run
 * first.
 */
using UnityEngine;
using UnityEngine.UI;

public class DeathEffect : SingletonBehaviour<DeathEffect> {
	private const float MAX_TIME = 3f;

	public AudioSource audioSource;
    public Text hint;
	private Animator animator;

	private void Start() {
		animator = GetComponent<Animator>();
	}
	
	public void Play(string hintText) {
        // Without a hint label, the animation and sound still play.
        if(hint != null) {
            hint.text = hintText;
        }
		animator.SetTrigger("Play");
        Vibrate();
		audioSource.Play();
	}

	public void Play() {
		Play(string.Empty);
	}

	private static void Vibrate() {
	}

	public void Stop() {
	}

	private void OnDisable() {
		Stop();
	}
}
