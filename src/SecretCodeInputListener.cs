/*
 * Base reaction to an entered secret code. It can record secretId as a collected secret, play the
 * found sound, or both. Subclasses run this first.
 */
using UnityEngine;

public class SecretCodeInputListener : MonoBehaviour {
    public bool notifyGet;
    public bool notifyFound;
    public string secretId;

    public virtual void SecretGet()
    {
        if (notifyGet)
        {
            SingletonBehaviour<SecretManager>.Instance.GetSecret(secretId);
        }
        if (notifyFound)
        {
            SingletonBehaviour<SecretManager>.Instance.FoundSecret(secretId);
        }
    }

}
