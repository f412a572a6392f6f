using UnityEngine;

/// <summary>
/// Moves the zombie along x at currentSpeed the way it faces. The walk animation's events set the
/// speed, as for the wolf.
/// </summary>
public class ZombieWalk : MonoBehaviour {
    public float speed;
    public bool forceChase;
    public float currentSpeed;

    private Rigidbody2D rigidbody;

    /// <summary>
    /// Fetched on first use, because StopZombie can run from a state's OnEnable or OnDisable
    /// before this Start.
    /// </summary>
    private Rigidbody2D Rigidbody
    {
        get
        {
            if (rigidbody == null)
            {
                rigidbody = GetComponent<Rigidbody2D>();
            }
            return rigidbody;
        }
    }

    public void SetZeroSpeed()
    {
        currentSpeed = 0;
    }

    public void SetRegularSpeed()
    {
        currentSpeed = speed;
    }

    public void StopZombie()
    {
        Rigidbody.velocity = Vector2.zero;
        currentSpeed = 0;
    }

    public bool FacingLeft()
    {
        return transform.localScale.x < 0;
    }

    public void TurnAround()
    {
        Vector3 scale = transform.localScale;
        transform.localScale = new Vector3(-scale.x, scale.y, scale.z);
    }

    private void Update()
    {
        Rigidbody.velocity = new Vector2(FacingLeft() ? -currentSpeed : currentSpeed, Rigidbody.velocity.y);
    }
}
