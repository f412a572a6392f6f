using System.Collections;
using UnityEngine;

public class CameraShake : SingletonBehaviour<CameraShake> {
    public float duration = 0.3f;
    public float magnitude = 0.2f;

    public void Shake()
    {
        StartCoroutine(ShakeRoutine());
    }

    /// <summary>
    /// Offsets the camera randomly every frame for duration seconds, then puts it back.
    /// </summary>
    private IEnumerator ShakeRoutine()
    {
        Vector3 original = transform.localPosition;
        float elapsed = 0;
        while (elapsed < duration)
        {
            float x = Random.Range(-1f, 1f) * magnitude;
            float y = Random.Range(-1f, 1f) * magnitude;
            transform.localPosition = new Vector3(original.x + x, original.y + y, original.z);
            elapsed += Time.deltaTime;
            yield return null;
        }
        transform.localPosition = original;
    }
}
