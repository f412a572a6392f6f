/*
 * Static helpers that reach the hero through its object name or through singletons. Collider
 * checks compare names, the input toggles flip MoosemanKarsController.inputEnabled, and the wind
 * calls set triggers on the MoosemanMarker object's Animator.
 */
using UnityEngine;

public static class MoosemanUtil {
    public static bool IsMoosemanCollider(Collider2D collider)
    {
        // Any collider on an object with the hero's name matches, whatever component holds it.
        return collider.gameObject.name == GameObjectNames.MOOSEMAN;
    }

    /// <summary>
    /// The check is inclusive, so a difference equal to tolerance counts: 1.0 and 1.5 with
    /// tolerance 0.5 give true.
    /// </summary>
    public static bool NearlyEquals(float a, float b, float tolerance)
    {
        return Mathf.Abs(a - b) <= tolerance;
    }

    /// <summary>
    /// True when layer 0 is in the state with this name.
    /// </summary>
    public static bool PlayingAnimationClip(Animator animator, string name)
    {
        return animator.GetCurrentAnimatorStateInfo(0).IsName(name);
    }

    public static void DisableInput()
    {
        SingletonBehaviour<MoosemanKarsController>.Instance.inputEnabled = false;
    }

    public static void EnableInput()
    {
        SingletonBehaviour<MoosemanKarsController>.Instance.inputEnabled = true;
    }

    /// <summary>
    /// Same triggers the grasses use.
    /// </summary>
    public static void StartWind()
    {
        SingletonBehaviour<MoosemanMarker>.Instance.GetComponent<Animator>().SetTrigger("ToWind");
    }

    public static void StopWind()
    {
        SingletonBehaviour<MoosemanMarker>.Instance.GetComponent<Animator>().SetTrigger("FromWind");
    }
}
