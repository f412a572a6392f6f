using System.IO;
using UnityEngine;

/// <summary>
/// Keeps the collected ids in a text file under the persistent data path, one id a line.
/// </summary>
public class DataPersistence : SingletonBehaviour<DataPersistence> {
    private static readonly string COLLECTIBLES_FILE = "collectibles.txt";

    private string CollectiblesPath()
    {
        return Path.Combine(Application.persistentDataPath, COLLECTIBLES_FILE);
    }

    public void SaveCollectibles()
    {
        File.WriteAllLines(CollectiblesPath(), SingletonBehaviour<CollectibleManager>.Instance.GetCollected());
    }

    /// <summary>
    /// Hands null to the manager when nothing has been saved yet.
    /// </summary>
    public void LoadCollectibles()
    {
        string path = CollectiblesPath();
        string[] ids = File.Exists(path) ? File.ReadAllLines(path) : null;
        SingletonBehaviour<CollectibleManager>.Instance.SetCollected(ids);
    }
}
