/*
 * When triggered, plays the found-secret sound through SecretManager.
 */
using UnityEngine;

public class Secret : TriggerBehaviour {

    protected override void TriggerAction()
    {
        SingletonBehaviour<SecretManager>.Instance.FoundSecret(string.Empty);
    }

}
