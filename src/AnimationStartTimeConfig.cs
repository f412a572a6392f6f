using UnityEngine;

/// <summary>
/// Starts the state at startTime (normalized) whenever this component is enabled.
/// </summary>
public class AnimationStartTimeConfig : MonoBehaviour {
    public Animator animator;
    public string stateName;
    public float startTime;

    private void OnEnable()
    {
        animator.Play(stateName, 0, startTime);
    }
}
