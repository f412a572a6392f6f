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
    /// Offsets the main camera randomly every frame for duration seconds, then takes the offset
    /// back off, so a camera that follows its target meanwhile is not put back where it was.
    /// </summary>
    private IEnumerator ShakeRoutine()
    {
        Transform cam = Camera.main.transform;
        Vector3 offset = Vector3.zero;
        float elapsed = 0;
        while (elapsed < duration)
        {
            float x = Random.Range(-1f, 1f) * magnitude;
            float y = Random.Range(-1f, 1f) * magnitude;
            cam.localPosition += new Vector3(x, y, 0) - offset;
            offset = new Vector3(x, y, 0);
            elapsed += Time.deltaTime;
            yield return null;
        }
        cam.localPosition -= offset;
    }
}
