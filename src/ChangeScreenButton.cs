using UnityEngine;

public class ChangeScreenButton : MonoBehaviour {
    public GameObject previousScreen;
    public GameObject nextScreen;

    /// <summary>
    /// Called by the Button's onClick.
    /// </summary>
    public void ChangeScreen()
    {
        previousScreen.SetActive(false);
        nextScreen.SetActive(true);
    }
}
