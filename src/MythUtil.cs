using UnityEngine;

public static class MythUtil {
    /// <summary>
    /// Myths are stored beside the collectibles, so their ids get a prefix of their own.
    /// </summary>
    public static string MythId(string mythId)
    {
        return "Myth" + mythId;
    }
}
