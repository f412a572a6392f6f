/*
 * Spirit driven by its SpriteRenderer's alpha: it registers with SpiritWorld, starts invisible if
 * enabled outside the spirit world, and maps the base color calls onto sprite alpha.
 */
using UnityEngine;

public class BearHackSpirit : Incarnation
{
    private void OnEnable()
    {
        if (!SingletonBehaviour<MoosemanSpiritWorld>.Instance.inSpiritWorld)
        {
            SetAlpha(0);
        }
    }

    /// <summary>
    /// The renderer is fetched lazily because OnEnable can run before Start. Color is a struct, so
    /// it must be assigned back after alpha is edited.
    /// </summary>
    private void SetAlpha(float a)
    {
        if (sprite == null)
        {
            sprite = GetComponent<SpriteRenderer>();
        }
        Color spriteColor = sprite.color;
        spriteColor.a = a;
        sprite.color = spriteColor;
    }

    private float GetAlpha()
    {
        if (sprite == null)
        {
            sprite = GetComponent<SpriteRenderer>();
        }
        return sprite.color.a;
    }

    protected override void Start()
    {
        SingletonBehaviour<SpiritWorld>.Instance.RegisterSpirit(this);
        base.Start();
    }

    protected override void SetColor(float alpha)
    {
        SetAlpha(alpha);
    }

    protected override Color GetColor()
    {
        return new Color(1, 1, 1, GetAlpha());
    }
}
