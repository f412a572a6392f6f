using UnityEngine;

/// <summary>
/// Switches between state components on the same object: only the current one is enabled. The
/// first state added is entered.
/// </summary>
public class MonoBehaviourStateMachine : MonoBehaviour {
    private MonoBehaviour current;

    public void Add<T>() where T : MonoBehaviour
    {
        T state = GetComponent<T>();
        if (current == null)
        {
            current = state;
            state.enabled = true;
        }
        else
        {
            state.enabled = false;
        }
    }

    public void ChangeState<T>() where T : MonoBehaviour
    {
        current.enabled = false;
        current = GetComponent<T>();
        current.enabled = true;
    }
}
