/*
 * After the base secret notifications, moves the SmoothCamera2D singleton to its left or right
 * position, depending on leftPosition.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class CameraPositionListener : SecretCodeInputListener {
    public bool leftPosition;

    public override void SecretGet()
    {
        base.SecretGet();
        if (leftPosition)
        {
            SingletonBehaviour<SmoothCamera2D>.Instance.LeftPosition();
        }
        else
        {
            SingletonBehaviour<SmoothCamera2D>.Instance.RightPosition();
        }
    }

}
