using UnityEngine;

/// <summary>
/// Inspector marker for fields shown but not edited.
/// </summary>
public class ReadOnlyAttribute : PropertyAttribute {
}
