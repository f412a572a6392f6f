using UnityEngine;

/// <summary>
/// Follows target smoothly, looking ahead to the left or right, and stays inside the active
/// object named GameObjectNames.CAMERA_BOUNDS while there is one.
/// </summary>
public class SmoothCamera2D : SingletonBehaviour<SmoothCamera2D> {
    public Transform target;
    public float dampTime = 0.15f;
    public float lookAhead = 2f;

    private float offsetX;

    public void LeftPosition()
    {
        offsetX = -lookAhead;
    }

    public void RightPosition()
    {
        offsetX = lookAhead;
    }

    private void Update()
    {
        if (target == null)
        {
            return;
        }
        Vector3 destination = new Vector3(target.position.x + offsetX, target.position.y, transform.position.z);
        Vector3 position = Vector3.Lerp(transform.position, destination, Mathf.Clamp01(Time.deltaTime / dampTime));

        GameObject bounds = GameObject.Find(GameObjectNames.CAMERA_BOUNDS);
        if (bounds != null)
        {
            Bounds b = bounds.GetComponent<BoxCollider2D>().bounds;
            position.x = Mathf.Clamp(position.x, b.min.x, b.max.x);
            position.y = Mathf.Clamp(position.y, b.min.y, b.max.y);
        }
        transform.position = position;
    }
}
