using UnityEngine;

/// <summary>
/// The one T in the scene, found on first use so that Awake order does not matter. A destroyed
/// instance compares equal to null, so a new scene finds its own.
/// </summary>
public class SingletonBehaviour<T> : MonoBehaviour where T : MonoBehaviour {
    private static T instance;

    public static T Instance
    {
        get
        {
            if (instance == null)
            {
                instance = FindObjectOfType<T>();
            }
            return instance;
        }
    }
}
