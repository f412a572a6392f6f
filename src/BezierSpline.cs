using UnityEngine;

/// <summary>
/// A cubic Bezier curve through four control points in local space.
/// </summary>
public class BezierSpline : MonoBehaviour {
    public Vector3[] points = new Vector3[] {
        new Vector3(0f, 0f, 0f),
        new Vector3(1f, 1f, 0f),
        new Vector3(2f, 1f, 0f),
        new Vector3(3f, 0f, 0f)
    };

    public void SetControlPoint(int index, Vector3 point)
    {
        points[index] = point;
    }

    /// <summary>
    /// The point at t (clamped to 0..1) in world space.
    /// </summary>
    public Vector3 GetPoint(float t)
    {
        t = Mathf.Clamp01(t);
        float oneMinusT = 1f - t;
        Vector3 point =
            points[0] * (oneMinusT * oneMinusT * oneMinusT) +
            points[1] * (3f * oneMinusT * oneMinusT * t) +
            points[2] * (3f * oneMinusT * t * t) +
            points[3] * (t * t * t);
        return transform.TransformPoint(point);
    }
}
