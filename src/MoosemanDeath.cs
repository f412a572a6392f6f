using System.Collections.Generic;
using UnityEngine;

public class MoosemanDeath : SingletonBehaviour<MoosemanDeath> {
    public bool immuneToDeath;

    /// <summary>
    /// Initialised here, so subscribers may run in their Awake before this object's.
    /// </summary>
    private List<System.Action> actions = new List<System.Action>();

    public void SubscribeAction(System.Action action)
    {
        actions.Add(action);
    }

    public void UnsubscribeAction(System.Action action)
    {
        actions.Remove(action);
    }

    /// <summary>
    /// Plays the death effect and calls every subscriber. A copy of the list is walked, because a
    /// subscriber may unsubscribe while it runs.
    /// </summary>
    public void Kill(string hintText)
    {
        if (immuneToDeath)
        {
            return;
        }
        SingletonBehaviour<DeathEffect>.Instance.Play(hintText);
        foreach (System.Action action in new List<System.Action>(actions))
        {
            action();
        }
    }
}
