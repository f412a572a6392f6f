/*
 * One pad of a Simon Says puzzle. StartAnimation plays its sound and Say animation and remembers
 * the step id; StopAnimation hands that id back to SimonSaysManager.Stopped. A Mooseman collider
 * entering the pad reports a press.
 */
using UnityEngine;

/// <summary>
/// Thrown by SimonSaysManager.GetElementId when an element is not in its array.
/// </summary>
public class NoSuchSimonSaysElementException : System.Exception
{
}

public class SimonSaysElement : MonoBehaviour {
    public SimonSaysManager manager;

    public BoxCollider2D collider;

    public AudioSource audioSource;
    public Animator animator;
    public bool fire;
    private int id;

    public void StartAnimation(int id)
    {
        this.id = id;
        if (audioSource != null)
        {
            audioSource.Play();
        }
        animator.SetTrigger("Say");
    }

    public void StopAnimation()
    {
        manager.Stopped(id);
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (MoosemanUtil.IsMoosemanCollider(other))
        {
            // Fire pads count only while the force field is active.
            if (fire)
            {
                if (SingletonBehaviour<MoosemanForceFieldController>.Instance.ForceFieldActivated)
                {
                    manager.Triggered(this);
                }
            }
            else
            {
                manager.Triggered(this);
            }
        }
    }
}
