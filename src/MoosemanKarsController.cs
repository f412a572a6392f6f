using UnityEngine;

/// <summary>
/// Moves the hero along x: its default speed while that is on, plus the player's horizontal
/// input while input is enabled.
/// </summary>
public class MoosemanKarsController : SingletonBehaviour<MoosemanKarsController> {
    public float defaultSpeed = 3;
    public float speed = 5;
    public bool inputEnabled = true;

    private bool defaultSpeedOn;
    private Rigidbody2D rb;

    private void Start()
    {
        rb = GetComponent<Rigidbody2D>();
    }

    public void StartDeafaultSpeed()
    {
        defaultSpeedOn = true;
    }

    public void StopDefaultSpped()
    {
        defaultSpeedOn = false;
    }

    private void FixedUpdate()
    {
        float move = defaultSpeedOn ? defaultSpeed : 0;
        if (inputEnabled)
        {
            move += Input.GetAxis("Horizontal") * speed;
        }
        rb.velocity = new Vector2(move, rb.velocity.y);
    }
}
