/*
 * Drives a scripted chase through public calls made in sequence. StartEmerge gives the camera to
 * cameraTarget and freezes the player, and Flash fires a lighting trigger with a camera shake.
 * StartChase starts the audio, the particles and pi, then gives control back. StopChase reverses
 * that and fires the Animator's StopChase trigger, and ChaseEnding returns speed, input and the
 * camera to the player. A player-death subscription moves the object back to pi.start.
 */
using UnityEngine;

public class VoipelChaseAnimationHelper : MonoBehaviour {

	public Transform cameraTarget;
	public Animator[] lighting;
	public AudioSource chaseAudio;
	public GameObjectPositionInterpolation pi;
	public GameObject particles;
	public GameObject smallParticles;
	public GameObject rainParticles;

	/// <summary>
	/// Registers ResetVoipel with the death singleton; OnDestroy removes it so a destroyed helper
	/// is not called back.
	/// </summary>
	private void Start() {
		SingletonBehaviour<MoosemanDeath>.Instance.SubscribeAction(ResetVoipel);
	}

	private void OnDestroy() {
		SingletonBehaviour<MoosemanDeath>.Instance.UnsubscribeAction(ResetVoipel);
	}

	private void ResetVoipel() {
		transform.position = pi.start.position;
		pi.ResetInterpolation();
	}

	public void StartEmerge() {
		SingletonBehaviour<SmoothCamera2D>.Instance.target = cameraTarget;
		SingletonBehaviour<MoosemanKarsController>.Instance.StopDefaultSpped();
		MoosemanUtil.DisableInput();
	}

	/// <summary>
	/// i indexes lighting directly, so it must lie within the array's bounds.
	/// </summary>
	public void Flash(int i) {
		lighting[i].SetTrigger("Flash");
		SingletonBehaviour<CameraShake>.Instance.Shake();
	}

	public void StartChase() {
		chaseAudio.Play();
		particles.SetActive(true);
		smallParticles.GetComponent<ParticleSystem>().Stop();
		pi.enabled = true;
		SingletonBehaviour<MoosemanKarsController>.Instance.StartDeafaultSpeed();
		MoosemanUtil.EnableInput();
	}

	public void StopChase() {
		chaseAudio.Stop();
		rainParticles.GetComponent<ParticleSystem>().Stop();
		particles.GetComponent<ParticleSystem>().Stop();
		smallParticles.GetComponent<ParticleSystem>().Play();
		SingletonBehaviour<MoosemanKarsController>.Instance.StopDefaultSpped();
		MoosemanUtil.DisableInput();
		pi.enabled = false;
		GetComponent<Animator>().SetTrigger("StopChase");
	}

	public void ChaseEnding() {
		SingletonBehaviour<MoosemanKarsController>.Instance.StartDeafaultSpeed();
		MoosemanUtil.EnableInput();
		SingletonBehaviour<SmoothCamera2D>.Instance.target = SingletonBehaviour<MoosemanKarsController>.Instance.transform;
	}
}
