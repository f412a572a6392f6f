/*
 * Pickup that records collectibleId through SecretManager when triggered, then removes its visible
 * object by animation or destruction. With dynamicLoad, Start swaps that object's sprite for the
 * one CollectibleUtil loads for the id.
 */
using UnityEngine;

public class SecretCollectible : TriggerBehaviour {
    public GameObject deletedObject;
    public string collectibleId;
    public bool muteSound;
    public bool dynamicLoad;
    public bool showHint = true;

    // Use this for initialization
    void Start () {
        if (dynamicLoad && deletedObject != null)
        {
            Sprite s = CollectibleUtil.LoadSprite(collectibleId);
            deletedObject.GetComponent<SpriteRenderer>().sprite = s;
        }
    }

    protected override void TriggerAction()
    {
        SingletonBehaviour<SecretManager>.Instance.GetSecret(collectibleId, !muteSound, showHint);
        DeleteCollectibleObject();
    }

    private void DeleteCollectibleObject()
    {
        if (deletedObject != null)
        {
            Animator animator = deletedObject.GetComponent<Animator>();
            if (animator != null)
            {
                // The animator is enabled first so the DELETE trigger is processed even if it
                // started disabled.
                if (!animator.enabled)
                {
                    animator.enabled = true;
                }
                animator.SetTrigger(AnimationParameterNames.DELETE);
            }
            else
            {
                // Without an animator, the object is destroyed at once.
                Destroy(deletedObject);
            }
        }
    }
}
