/*
 * An entering collider named "ArrowTrigger" starts the tree's fall and disables this collider, so
 * the shot registers once.
 */
using UnityEngine;

public class PeraTreeShot : MonoBehaviour
{
    public Animator treeAnimator;

    private void Shot()
    {
        treeAnimator.SetTrigger("Fall");
        GetComponent<BoxCollider2D>().enabled = false;
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.name == "ArrowTrigger")
        {
            Shot();
        }
    }
}
