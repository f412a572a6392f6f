/*
 * Detail screen for one collectible. InitializeText fills the title, body and book link from
 * translation keys built from templates, and records each key on a UguiTranslationInfo. OnEnable
 * marks the collectible viewed, saves, translates the book link and indents the body text.
 */
using UnityEngine;
using UnityEngine.UI;

public class CollectibleScreen : MonoBehaviour {
    private static readonly string ID_MARKER = "{$}";

    /// <summary>
    /// "{$}" is replaced with the 1-based id, so id 2 gives "COLLECTIBLE_3_TITLE".
    /// </summary>
    private static readonly string COLLECTIBLE_TITLE_PREFIX = "COLLECTIBLE_{$}_TITLE";
    private static readonly string COLLECTIBLE_TEXT_PREFIX = "COLLECTIBLE_{$}_TEXT";
    private static readonly string BOOK_LINK_PREFIX = "COLLECTIBLE_{$}_BOOK";

    public Text titleText;
    public Text collectibleText;
    public Text bookLinkText;
    public Image image;
    public ChangeScreenButton changeScreenButton;

    private string idString;
    private static readonly string BOOK_PREFIX = "BOOK_{$}";

    private void OnEnable()
    {
        SingletonBehaviour<CollectibleManager>.Instance.SetViewed("Collectible" + idString);
        SingletonBehaviour<DataPersistence>.Instance.SaveCollectibles();

        // After InitializeText the book link shows its raw key; it is translated here, each time
        // the screen is enabled.
        string key = bookLinkText.gameObject.GetComponent<UguiTranslationInfo>().key;
        bookLinkText.text = SingletonBehaviour<TranslationEngine>.Instance.Translate(key);

        // Adds two tabs at the start and after each newline or "<br>", so "A<br>B" becomes
        // "\t\tA\n\t\tB". The leading-tab check keeps repeated enables from indenting twice.
        if (!collectibleText.text.StartsWith("\t"))
        {
            collectibleText.text = "\t\t" + collectibleText.text;
            collectibleText.text = collectibleText.text.Replace("\n", "\n\t\t");
            collectibleText.text = collectibleText.text.Replace("<br>", "\n\t\t");
        }
    }

    public void InitializeCSB(GameObject prevScreen)
    {
        // The screen's button leaves this screen and returns to prevScreen.
        changeScreenButton.previousScreen = this.gameObject;
        changeScreenButton.nextScreen = prevScreen;
    }

    public void InitializeSprite(Sprite spr)
    {
        image.sprite = spr;
    }

    public void InitializeText(int id)
    {
        // Stored 1-based so that OnEnable forms the matching "Collectible" id.
        idString = (id + 1).ToString();

        titleText.text = ConstructString(COLLECTIBLE_TITLE_PREFIX, idString);
        titleText.gameObject.AddComponent<UguiTranslationInfo>().key = ConstructKey(COLLECTIBLE_TITLE_PREFIX, idString);

        collectibleText.text = ConstructString(COLLECTIBLE_TEXT_PREFIX, idString);
        collectibleText.gameObject.AddComponent<UguiTranslationInfo>().key = ConstructKey(COLLECTIBLE_TEXT_PREFIX, idString);

        string bookKey = ConstructString(BOOK_LINK_PREFIX, idString);
        bookLinkText.text = bookKey;
        bookLinkText.gameObject.AddComponent<UguiTranslationInfo>().key = bookKey;
    }

    private string ConstructKey(string template, string id)
    {
        return template.Replace(ID_MARKER, id);
    }

    private string ConstructString(string template, string id)
    {        
        string key = ConstructKey(template, id);
        return SingletonBehaviour<TranslationEngine>.Instance.Translate(key);
    }
}
