/*
 * When triggered, spawns a hint under spawnPoint that follows the camera's x for hintDuration
 * seconds. The hint is then replaced by a cloud placed xOffset to its side and scaled by
 * scaleCoeff, which drifts left at speed until cloudDuration passes. One elapsed timer serves both
 * phases and is zeroed at the handover. Player death destroys whatever is still alive, re-arms the
 * trigger and clears the timer.
 */
using UnityEngine;

public class VoipelCloudSpawner : TriggerBehaviour {

	public Transform spawnPoint;

	public float scaleCoeff;
	public float speed;
	public float xOffset;
	public float hintDuration;
	public float cloudDuration;
	public GameObject hintPrefab;
	public GameObject cloudPrefab;

	private GameObject hint;
	private GameObject cloud;
	private float elapsed;

	private void Start() {
		SingletonBehaviour<MoosemanDeath>.Instance.SubscribeAction(ResetSpawner);
	}

	private void OnDestroy() {
		SingletonBehaviour<MoosemanDeath>.Instance.UnsubscribeAction(ResetSpawner);
	}

	private void ResetSpawner() {
		DestroyLeftovers();
		ResetTrigger();
		elapsed = 0;
	}

	private void DestroyLeftovers() {
		if (hint != null)
			Destroy(hint);
		if (cloud != null)
			Destroy(cloud);
	}

	protected override void TriggerAction() {
		// The hint keeps its prefab-local position under spawnPoint; Update then overrides only
		// its x.
		hint = Instantiate(hintPrefab, spawnPoint.transform, false);
	}

	private void SpawnCloud() {
		cloud = Instantiate(cloudPrefab, spawnPoint.transform);
		Vector3 pos = hint.transform.position;
		pos.x += xOffset;
		cloud.transform.position = pos;
		Vector3 scale = cloud.transform.localScale;
		scale *= scaleCoeff;
		cloud.transform.localScale = scale;
	}

	private void Update() {
		if (hint != null) {
			elapsed += Time.deltaTime;
			Vector3 pos = hint.transform.position;
			pos.x = SingletonBehaviour<SmoothCamera2D>.Instance.transform.position.x;
			hint.transform.position = pos;
			if (elapsed >= hintDuration) {
				SpawnCloud();
				Destroy(hint);
				// Zeroing here makes cloudDuration count from the cloud's spawn. For example,
				// hintDuration 2 and cloudDuration 5 remove the cloud about 7 s after the trigger.
				elapsed = 0;
			}
		}
		if (cloud != null) {
			elapsed += Time.deltaTime;
			Vector3 pos = cloud.transform.position;
			pos.x -= Time.deltaTime * speed;
			cloud.transform.position = pos;
			if (elapsed >= cloudDuration) {
				Destroy(cloud);
			}
		}
	}
}
