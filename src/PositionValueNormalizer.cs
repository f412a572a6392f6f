/*
 * Maps the MoosemanMarker's x position across this object's box collider to a 0–1 value each frame
 * while entered is set, optionally inverted.
 */
using UnityEngine;

[RequireComponent(typeof(BoxCollider2D))]
public class PositionValueNormalizer : DoubleEndedTriggerBehaviour
{
    [Range(0f, 1f)]
    public float value = 0f;
    public bool invert = false;
    BoxCollider2D boxCollider;

    void Start()
    {
        boxCollider = GetComponent<BoxCollider2D>();
    }

    void Update()
    {
        Transform moosemanTransform = MoosemanMarker.Instance.transform;
        // When not entered, value keeps its last result.
        if (entered)
        {
            // Bounds from 2 to 6 with x at 3 give 0.25, before clamping.
            value = (moosemanTransform.position.x - boxCollider.bounds.min.x) / (boxCollider.bounds.max.x - boxCollider.bounds.min.x);
            if (invert)
            {
                value = 1f - Mathf.Clamp01(value);
            }
            else
            {
                value = Mathf.Clamp01(value);
            }
        }
    }
}
