using UnityEngine;

/// <summary>
/// Starts the state at a random normalized time whenever this component is enabled.
/// </summary>
public class AnimationStartTimeRandomizer : MonoBehaviour {
    public Animator animator;
    public string stateName;

    private void OnEnable()
    {
        animator.Play(stateName, 0, Random.Range(0f, 1f));
    }
}
