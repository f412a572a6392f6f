using UnityEngine;

public class GridMenu : MonoBehaviour {
    public int elementCount;
    public GameObject[] buttons;

    /// <summary>
    /// Subclasses fill buttons here; it runs once, when the menu starts.
    /// </summary>
    protected virtual void PopulateMenu()
    {
    }

    private void Start()
    {
        buttons = new GameObject[elementCount];
        PopulateMenu();
    }
}
