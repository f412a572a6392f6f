/*
 * Slides the target object from the start transform to the end transform at a fixed speed,
 * beginning once a secret is reported found to the shared SecretManager.
 */
using UnityEngine;

public class SecretPositionTween : MonoBehaviour {

    public GameObject target;
    public Transform start;
    public Transform end;
    public float speed = 1.0f;
    public SecretCollectible secret;

    private float startTime;
    private float journeyLength;
    private bool started = false;

    public void StartTween() {
        startTime = Time.time;
        journeyLength = Vector3.Distance(start.position, end.position);
        started = true;
    }

    public void SecretGet() {
        SingletonBehaviour<SecretManager>.Instance.FoundSecret(secret.collectibleId);
        StartTween();
    }

    public void SimonSaysSolved() {
        SecretGet();
    }

    void Update() {
        if (started) {
            float distCovered = (Time.time - startTime) * speed;
            // Lerp clamps this fraction to 0–1, so the target stops at the end point; for a
            // distance of 4 and speed 2, it arrives after 2 seconds.
            float fracJourney = distCovered / journeyLength;
            target.transform.position = Vector3.Lerp(start.position, end.position, fracJourney);
        }
    }
}
