/*
 * Sets the Leap trigger on this object's Animator whenever Leap is called.
 */
using UnityEngine;

public class BearWalkAnimationScripts : MonoBehaviour {
    public void Leap()
    {
        GetComponent<Animator>().SetTrigger("Leap");
    }
}
