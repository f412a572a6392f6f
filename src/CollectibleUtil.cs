/*
 * Resolves a collectible sprite by translating "<ID in upper case>_IMAGE", for example
 * "COLLECTIBLE3_IMAGE", into a path under Resources/Collectibles. It throws if nothing loads.
 */
using UnityEngine;

public class CollectibleUtil {
    public static Sprite LoadSprite(string collectibleId)
    {
        string spritePath = SingletonBehaviour<TranslationEngine>.Instance.Translate(collectibleId.ToUpper() + "_IMAGE");
        Sprite collectibleSprite = Resources.Load<Sprite>("Collectibles/" + spritePath);
        if (collectibleSprite == null)
        {
            throw new System.Exception("Collectible sprite is absent at path: " + spritePath);
        }
        return collectibleSprite;
    }
}
