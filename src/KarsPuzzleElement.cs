using UnityEngine;

/// <summary>
/// One idol of the Kars puzzle. It joins KarsPuzzleManager when it starts and reports the hero
/// touching it.
/// </summary>
public class KarsPuzzleElement : MonoBehaviour {
    public int id;

    public bool IsLit { get; private set; }

    private Animator animator;

    private void Awake()
    {
        animator = GetComponent<Animator>();
    }

    private void Start()
    {
        SingletonBehaviour<KarsPuzzleManager>.Instance.AddElement(this);
    }

    public void LightBlink()
    {
        animator.Play("Blink", 0);
    }

    public void LightOn()
    {
        IsLit = true;
        animator.Play("LightOn", 0);
    }

    public void LightOff()
    {
        IsLit = false;
        animator.Play("LightOff", 0);
    }

    /// <summary>
    /// Animation event at the end of the blink.
    /// </summary>
    public void BlinkEnd()
    {
        SingletonBehaviour<KarsPuzzleManager>.Instance.StoppedAnimation();
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (MoosemanUtil.IsMoosemanCollider(other))
        {
            SingletonBehaviour<KarsPuzzleManager>.Instance.PressedIdol(this);
        }
    }
}
