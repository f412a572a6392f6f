/*
 * Plays the found-secret sound and deactivates disabledObject when SecretGet is called.
 */
using UnityEngine;

public class SecretGameObjectDisable : MonoBehaviour {
    public GameObject disabledObject;

    public void SecretGet()
    {
        SingletonBehaviour<SecretManager>.Instance.FoundSecret();
        disabledObject.SetActive(false);
    }
}
