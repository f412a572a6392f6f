/*
 * Rotating puzzle piece. Between RotateStart and RotateEnd, Update turns it by velocity degrees
 * per second and keeps its sound playing. ToRealPosition locks rotation and eases the z angle
 * toward targetAngle until the two are nearly equal.
 */
using UnityEngine;

public class RotatingPuzzlePiece : MonoBehaviour, IPuzzlePiece {

    public Transform rotatingPart;
    public float velocity;

    public float angleTolerance = 2;

    public AudioSource rotatingSound;

    private bool rotating;

    public bool startCorrection;
    private float targetAngle;
    private bool canBeRotated = true;
    // The smoothing time of the correction easing, in seconds; its velocity carries over between frames.
    private const float CORRECTION_TIME = .2f;
    private float correctionVelocity;

    public void RotateStart()
    {
        rotating = true;
    }

    public bool IsCorrectPosition()
    {
        float zAngle = GetAngle().z;
        // Euler z is read in 0 to 360, so both sides of zero are tested. With a tolerance of 2,
        // angles of 1.5 and 358.5 pass and 3 fails.
        return (0 <= zAngle && zAngle <= angleTolerance) || (360-angleTolerance <= zAngle && zAngle <= 360);
    }

    public void RotateEnd()
    {
        rotating = false;
    }

    public void ToRealPosition()
    {
        canBeRotated = false;
        startCorrection = true;
        // The starting velocity points toward 0: below 180 the angle decreases, and otherwise it
        // rises toward 360.
        correctionVelocity = 10;
        if (GetAngle().z < 180)
        {
            correctionVelocity = -10;
        }
    }

    private void Rotate(float amount)
    {
        if (!rotatingSound.isPlaying)
        {
            rotatingSound.Play();
        }
        Vector3 euler = GetAngle();
        float zAngle = euler.z;
        // Quaternion.Euler accepts angles past 360, so no manual wrapping is needed.
        euler.z = zAngle + amount;
        rotatingPart.transform.rotation = Quaternion.Euler(euler);
    }

    private void RotateToTarget()
    {
        Vector3 euler = GetAngle();
        float zAngle = euler.z;
        euler.z = Mathf.SmoothDampAngle(zAngle, targetAngle, ref correctionVelocity, CORRECTION_TIME);
        rotatingPart.transform.rotation = Quaternion.Euler(euler);
    }

    private Vector3 GetAngle()
    {
        return rotatingPart.transform.rotation.eulerAngles;
    }

    // Update is called once per frame
    void Update () {
        if (rotating && canBeRotated)
        {
            Rotate(velocity * Time.deltaTime);
        }
        if (!rotating)
        {
            rotatingSound.Stop();
        }
        if (startCorrection)
        {
            // One more easing step still runs on the frame the target is reached. targetAngle is
            // not assigned in this class, so it keeps its default of 0.
            if (MoosemanUtil.NearlyEquals(GetAngle().z, targetAngle, 0.05f))
            {
                startCorrection = false;
            }
            RotateToTarget();
        }
    }
}
