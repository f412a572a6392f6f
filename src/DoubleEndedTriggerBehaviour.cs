using UnityEngine;

/// <summary>
/// Tracks whether the hero is inside the trigger and reports both the entry and the exit.
/// </summary>
public class DoubleEndedTriggerBehaviour : MonoBehaviour {
    public bool entered;

    protected virtual void TriggerEnterAction()
    {
    }

    protected virtual void TriggerExitAction()
    {
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (MoosemanUtil.IsMoosemanCollider(other))
        {
            entered = true;
            TriggerEnterAction();
        }
    }

    private void OnTriggerExit2D(Collider2D other)
    {
        if (MoosemanUtil.IsMoosemanCollider(other))
        {
            entered = false;
            TriggerExitAction();
        }
    }
}
