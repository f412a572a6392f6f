/*
 * Menu button for one collectible. On enable, or when the menu calls it after setup, the button
 * becomes clickable only if the item is collected and shows the matching sprite. It shows an
 * exclamation mark for items that are collected but not yet viewed.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class CollectibleButton : MonoBehaviour {
    public string collectibleId;
    public GameObject exclamationMark;

    public Sprite collectedSprite;
    public Sprite notCollectedSprite;

    private Button button;
    private Image image;

    /// <summary>
    /// The lazy getters let InitializeInteractability run even when it is called directly after
    /// instantiation.
    /// </summary>
    private Button Button
    {
        get
        {
            if (button == null)
            {
                button = GetComponent<Button>();
            }
            return button;
        }
    }

    private Image Image
    {
        get
        {
            if (image == null)
            {
                image = GetComponent<Image>();
            }
            return image;
        }
    }

    public void InitializeInteractability()
    {
        Button.interactable = SingletonBehaviour<CollectibleManager>.Instance.IsCollected(collectibleId);
        if (Button.interactable)
        {
            Image.sprite = collectedSprite;
        }
        else
        {
            Image.sprite = notCollectedSprite;
        }
        // A collected, unviewed item shows the mark; an uncollected or already viewed item hides
        // it.
        if (!SingletonBehaviour<CollectibleManager>.Instance.IsViewed(collectibleId) && Button.interactable)
        {
            exclamationMark.SetActive(true);
        }
        else
        {
            exclamationMark.SetActive(false);
        }
    }

    private void OnEnable()
    {
        InitializeInteractability();
    }
}
