/*
 * When triggered, hides the sleeping bear object and activates the walking bear in its place.
 */
using UnityEngine;

public class BearAwakeTrigger : TriggerBehaviour {

    public GameObject bear;
    public GameObject walkBear;

    protected override void TriggerAction()
    {
        bear.SetActive(false);
        walkBear.SetActive(true);
    }

    private void Update()
    {
    }
}
