using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Inside the spirit world spirits are activated and human objects deactivated; outside, the
/// reverse. A registration takes the current state at once.
/// </summary>
public class SpiritWorld : SingletonBehaviour<SpiritWorld> {
    /// <summary>
    /// Initialised here, because incarnations register from their Awake, possibly before this
    /// object's.
    /// </summary>
    private List<Incarnation> spirits = new List<Incarnation>();
    private List<Incarnation> humanObjects = new List<Incarnation>();

    private void Awake()
    {
        SingletonBehaviour<MoosemanSpiritWorld>.Instance.SubscribeToSpiritWorld(EnterSpiritWorld, ExitSpiritWorld);
    }

    /// <summary>
    /// Incarnation runs Start from Awake too, so the same object may register twice; it is kept
    /// once.
    /// </summary>
    public void RegisterSpirit(Incarnation spirit)
    {
        if (!spirits.Contains(spirit))
        {
            spirits.Add(spirit);
        }
        ApplySpirit(spirit, InSpiritWorld());
    }

    public void RegisterHumanObject(Incarnation humanObject)
    {
        if (!humanObjects.Contains(humanObject))
        {
            humanObjects.Add(humanObject);
        }
        ApplyHumanObject(humanObject, InSpiritWorld());
    }

    private bool InSpiritWorld()
    {
        return SingletonBehaviour<MoosemanSpiritWorld>.Instance.inSpiritWorld;
    }

    private void EnterSpiritWorld()
    {
        ApplyAll(true);
    }

    private void ExitSpiritWorld()
    {
        ApplyAll(false);
    }

    private void ApplyAll(bool inSpiritWorld)
    {
        foreach (Incarnation spirit in spirits)
        {
            ApplySpirit(spirit, inSpiritWorld);
        }
        foreach (Incarnation humanObject in humanObjects)
        {
            ApplyHumanObject(humanObject, inSpiritWorld);
        }
    }

    private static void ApplySpirit(Incarnation spirit, bool inSpiritWorld)
    {
        if (inSpiritWorld)
        {
            spirit.Activate();
        }
        else
        {
            spirit.Deactivate();
        }
    }

    private static void ApplyHumanObject(Incarnation humanObject, bool inSpiritWorld)
    {
        if (inSpiritWorld)
        {
            humanObject.Deactivate();
        }
        else
        {
            humanObject.Activate();
        }
    }
}
