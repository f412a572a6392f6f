/*
 * Builds the collectibles grid. For each index it loads a sprite, creates a hidden detail screen
 * and a menu button, and wires the button to open that screen; the screen's own button returns
 * here.
 */
using UnityEngine;

public class CollectibleMenu : GridMenu {
    public GameObject collectibleButtonPrefab;
    public GameObject collectibleScreenPrefab;
    public Transform buttonParent;

    public Sprite[] collectibleSprites;
    public Sprite notCollectedSprite;

    protected override void PopulateMenu()
    {
        for (int i = 0; i < elementCount; i++)
        {
            // Ids are 1-based, so index 0 becomes "Collectible1". LoadSprite throws if the sprite
            // is missing, which stops population at that index.
            Sprite collectibleSprite = CollectibleUtil.LoadSprite("Collectible" + (i+1));
            // Screens are placed under the menu's parent and moved to sibling index i, so screen i
            // sits at position i.
            GameObject screen = Instantiate(collectibleScreenPrefab, transform.parent, false);
            screen.transform.SetSiblingIndex(i);

            InitializeCollectibleScreen(screen, i, collectibleSprite);

            buttons[i] = Instantiate(collectibleButtonPrefab, buttonParent, false);
            InitializeCollectibleButton(buttons[i], i, collectibleSprite);

            ChangeScreenButton csb = buttons[i].GetComponent<ChangeScreenButton>();
            // The button leaves this menu and opens its screen; InitializeCSB on the screen sets
            // the route back.
            csb.previousScreen = this.gameObject;
            csb.nextScreen = screen;
        }
    }

    private void InitializeCollectibleScreen(GameObject screen, int id, Sprite collectibleSprite)
    {
        CollectibleScreen collectibleScreen = screen.GetComponent<CollectibleScreen>();
        collectibleScreen.InitializeText(id);
        collectibleScreen.InitializeCSB(gameObject);
        collectibleScreen.InitializeSprite(collectibleSprite);
        screen.SetActive(false);
    }

    private void InitializeCollectibleButton(GameObject button, int id, Sprite collectibleSprite)
    {
        CollectibleButton collectibleButton = button.GetComponent<CollectibleButton>();
        collectibleButton.collectibleId = "Collectible" + (id+1);
        collectibleButton.collectedSprite = collectibleSprite;
        collectibleButton.notCollectedSprite = notCollectedSprite;
        collectibleButton.InitializeInteractability();
    }
}
