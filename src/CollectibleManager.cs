/*
 * Tracks ids in a static set, so they outlive any single instance, and refills that set through
 * DataPersistence on enable. Viewed flags and myth ids share the same set. OnCollectibleGet fires
 * on every SetCollected call, repeats included.
 */
using System.Linq;
using System.Collections.Generic;
using UnityEngine;

public class CollectibleManager : SingletonBehaviour<CollectibleManager> {
    private static readonly int TOTAL_COLLECTIBLES = 52;
    /// <summary>
    /// A viewed flag is stored as this prefix plus the id, for example "VIEWEDCollectible3".
    /// </summary>
    private static readonly string VIEWED = "VIEWED";

    public delegate void GetCollectibleAction(string id);
    public event GetCollectibleAction OnCollectibleGet;
    
    private static HashSet<string> collected = new HashSet<string>();

    private void OnEnable()
    {
        SingletonBehaviour<DataPersistence>.Instance.LoadCollectibles();
    }

    public string[] GetCollected()
    {
        return collected.ToArray();
    }

    public int CollectedNumber()
    {
        return collected.Count;
    }

    public int TotalCollectibles()
    {
        return TOTAL_COLLECTIBLES;
    }

    public bool AllCollected()
    {
        // The count includes viewed flags and any other ids, so this check alone is not enough.
        // The loop then requires each id from Collectible1 through Collectible52.
        if (CollectedNumber() < TOTAL_COLLECTIBLES)
        {
            return false;
        }
        for (int i = 0; i < TOTAL_COLLECTIBLES; i++)
        {
            if (!collected.Contains("Collectible" + (i+1)))
            {
                return false;
            }
        }
        return true;
    }

    public void SetCollected(string collectibleId)
    {
        if (!collected.Contains(collectibleId))
        {
            collected.Add(collectibleId);
        }
        // Raised even when the id was already present.
        if (OnCollectibleGet != null)
        {
            OnCollectibleGet(collectibleId);
        }
    }

    public bool IsCollected(string collectibleId)
    {
        return collected.Contains(collectibleId);
    }

    public void SetViewed(string collectibleId)
    {
        // Goes through SetCollected, so it also raises OnCollectibleGet with the prefixed id.
        SetCollected(VIEWED + collectibleId);
    }

    public bool IsViewed(string collectibleId)
    {
        return collected.Contains(VIEWED + collectibleId);
    }

    public void SetCollected(string[] collectibles)
    {
        // A null array only logs a warning and leaves the set unchanged.
        if (collectibles == null)
        {
            Debug.LogWarning("No collectibles loaded");
            return;
        }
        foreach (string collectibleId in collectibles)
        {
            SetCollected(collectibleId);
        }
    }
}
