/*
 * Each physics step, pushes the 2D rigidbody toward the mouse cursor with a force that grows with
 * distance.
 */
using UnityEngine;
public class FollowMousePhysics : MonoBehaviour
{
private Rigidbody2D rb;
public float Speed = 15f;
void Start()
{
rb = GetComponent<Rigidbody2D>();
}

    void FixedUpdate()
    {
        Vector3 objectPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        objectPos.z = transform.position.z;
        Vector3 move = objectPos - transform.position;
        Vector3 destination = transform.position + move * Time.deltaTime * Speed;
        // This is move * deltaTime * Speed with z dropped: distance 2, Speed 15 and step 0.02 give
        // 0.6, so a force of 9.
        Vector2 moveHere = destination - transform.position;
        Debug.Log(moveHere);
        rb.AddForce(moveHere * Speed);
    }
}
