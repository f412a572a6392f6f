/*
 * Holds the inSpiritWorld flag and two multicast delegates. EnterSpiritWorld and ExitSpiritWorld
 * set the flag before they call the matching subscribers, so those subscribers read the new state.
 */
using UnityEngine;

public class MoosemanSpiritWorld : SingletonBehaviour<MoosemanSpiritWorld> {
    public bool inSpiritWorld;

    private System.Action enterActions;
    private System.Action exitActions;

    /// <summary>
    /// Adding the same method twice makes it run twice per change.
    /// </summary>
    public void SubscribeToSpiritWorld(System.Action enter, System.Action exit)
    {
        enterActions += enter;
        exitActions += exit;
    }

    public void EnterSpiritWorld()
    {
        inSpiritWorld = true;
        if (enterActions != null)
        {
            enterActions();
        }
    }

    public void ExitSpiritWorld()
    {
        inSpiritWorld = false;
        if (exitActions != null)
        {
            exitActions();
        }
    }
}
