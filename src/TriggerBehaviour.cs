using UnityEngine;

/// <summary>
/// Calls TriggerAction once, the first time the hero enters; ResetTrigger re-arms it.
/// </summary>
public abstract class TriggerBehaviour : MonoBehaviour {
    private bool triggered;

    protected abstract void TriggerAction();

    public void ResetTrigger()
    {
        triggered = false;
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (!triggered && MoosemanUtil.IsMoosemanCollider(other))
        {
            triggered = true;
            TriggerAction();
        }
    }
}
