/*
 * Central handler for secret pickups. The GetSecret overloads default playSound and showHint to
 * true; the full version plays the get sound, shows the collectible hint, records the id and
 * saves. GetMyth does the same without a sound and shows the myth hint. FoundSecret only plays a
 * sound.
 */
using UnityEngine;
using UnityEngine.Events;

public class SecretManager : SingletonBehaviour<SecretManager>
{
    public AudioSource getSound;
    public AudioSource foundSound;

    public void FoundSecret(string id)
    {
        // The id is not used, so both FoundSecret overloads behave the same.
        foundSound.Play();
    }

    public void FoundSecret()
    {
        foundSound.Play();
    }

    public void GetSecret(string id)
    {
        GetSecret(id, true);
    }

    public void GetSecret(string id, bool playSound)
    {
        GetSecret(id, playSound, true);
    }

    public void GetSecret(string id, bool playSound, bool showHint)
    {
        if (playSound)
        {
            getSound.Play();
        }

        if (showHint)
        {
            SingletonBehaviour<CollectibleIndicator>.Instance.PlayAnimation();
        }

        // The id is recorded before saving, so the save includes it.
        SingletonBehaviour<CollectibleManager>.Instance.SetCollected(id);
        SingletonBehaviour<DataPersistence>.Instance.SaveCollectibles();
    }

    public void GetMyth(string id, bool showHint)
    {
        if (showHint)
        {
            SingletonBehaviour<MythIndicator>.Instance.PlayAnimation();
        }

        SingletonBehaviour<CollectibleManager>.Instance.SetCollected(id);
        SingletonBehaviour<DataPersistence>.Instance.SaveCollectibles();
    }
}
