using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Translates keys from Resources/translations.txt, one KEY=value a line.
/// </summary>
public class TranslationEngine : SingletonBehaviour<TranslationEngine> {
    private static readonly string TRANSLATIONS_RESOURCE = "translations";

    private Dictionary<string, string> translations;

    /// <summary>
    /// Returns the key itself when it has no translation.
    /// </summary>
    public string Translate(string key)
    {
        if (translations == null)
        {
            LoadTranslations();
        }
        string value;
        if (translations.TryGetValue(key, out value))
        {
            return value;
        }
        return key;
    }

    private void LoadTranslations()
    {
        translations = new Dictionary<string, string>();
        string text = Resources.Load<TextAsset>(TRANSLATIONS_RESOURCE).text;
        foreach (string rawLine in text.Split('\n'))
        {
            string line = rawLine.TrimEnd('\r');
            if (line.Trim().Length == 0)
            {
                continue;
            }
            // Split at the first '=', so values may hold '=' themselves.
            int separator = line.IndexOf('=');
            if (separator < 0)
            {
                continue;
            }
            translations[line.Substring(0, separator)] = line.Substring(separator + 1);
        }
    }
}
