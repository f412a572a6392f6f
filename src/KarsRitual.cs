/*
 * StartRitual fires the Land trigger on karsAnimator. Until StopRitual, Update forces the main
 * camera's orthographic size to cameraSize every frame, overriding other size changes.
 */
using UnityEngine;

public class KarsRitual : MonoBehaviour
{
    public bool ritualStarted;
    public Animator karsAnimator;
    public Animator ritualAnimator;
    public float cameraSize;

    public void StartRitual()
    {
        karsAnimator.SetTrigger("Land");
        ritualStarted = true;
    }

    public void StopRitual()
    {
        ritualStarted = false;
    }

    public void Update()
    {
        if (ritualStarted)
        {
            Camera.main.orthographicSize = cameraSize;
        }
    }
}
