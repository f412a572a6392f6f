using UnityEngine;

/// <summary>
/// While enabled, moves its object from start to end over duration seconds.
/// </summary>
public class GameObjectPositionInterpolation : MonoBehaviour {
    public Transform start;
    public Transform end;
    public float duration = 1f;

    private float elapsed;

    public void ResetInterpolation()
    {
        elapsed = 0;
    }

    private void Update()
    {
        elapsed += Time.deltaTime;
        transform.position = Vector3.Lerp(start.position, end.position, elapsed / duration);
    }
}
