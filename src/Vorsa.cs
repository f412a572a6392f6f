using UnityEngine;

/// <summary>
/// Marks Vorsa.
/// </summary>
public class Vorsa : SingletonBehaviour<Vorsa> {
}
