/*
 * After the base secret notifications, destroys every listed GameObject; Unity completes each
 * Destroy at the end of the frame.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class GameObjectDeleteListener : SecretCodeInputListener {
    public GameObject[] gameObjects;

    public override void SecretGet()
    {
        base.SecretGet();
        foreach (GameObject gameObject in gameObjects)
        {
            Destroy(gameObject);
        }
    }

}
