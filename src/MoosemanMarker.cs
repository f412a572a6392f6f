using UnityEngine;

/// <summary>
/// Marks the hero.
/// </summary>
public class MoosemanMarker : SingletonBehaviour<MoosemanMarker> {
    public Rigidbody2D Rigidbody
    {
        get
        {
            return GetComponent<Rigidbody2D>();
        }
    }
}
