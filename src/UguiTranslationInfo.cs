using UnityEngine;

/// <summary>
/// The translation key of the UI text on the same object.
/// </summary>
public class UguiTranslationInfo : MonoBehaviour {
    public string key;
}
