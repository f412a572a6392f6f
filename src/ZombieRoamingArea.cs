using UnityEngine;

/// <summary>
/// The stretch a zombie or wolf roams; entered tells whether the hero is inside it.
/// </summary>
public class ZombieRoamingArea : DoubleEndedTriggerBehaviour {
    public Transform startPosition;

    public float LeftBoundX()
    {
        return GetComponent<BoxCollider2D>().bounds.min.x;
    }

    public float RightBoundX()
    {
        return GetComponent<BoxCollider2D>().bounds.max.x;
    }

    public Vector3 StartPosition()
    {
        return startPosition.position;
    }
}
