/*
 * Human-world object registered with SpiritWorld. Its fade sets the sprite's alpha and, when
 * present, the plasma effect's alpha.
 */
using UnityEngine;

public class CollectibleHumanObject : Incarnation
{
    private EasySprite_PlasmaRainbow easyColor;

    public bool clamp;
    public float minVal;
    public float maxVal;

    protected override void Start()
    {
        easyColor = GetComponent<EasySprite_PlasmaRainbow>();
        SingletonBehaviour<SpiritWorld>.Instance.RegisterHumanObject(this);
        base.Start();
    }

    protected override void SetColor(float alpha)
    {
        if (clamp)
        {
            // With minVal 0.2 and maxVal 1, a fade to 0 leaves alpha at 0.2, so the object never
            // fully disappears.
            alpha = Mathf.Clamp(alpha, minVal, maxVal);
        }
        if (easyColor != null)
        {
            easyColor._Alpha = alpha;
        }
        Color spriteColor = sprite.color;
        spriteColor.a = alpha;
        sprite.color = spriteColor;
    }

    protected override Color GetColor()
    {
        return sprite.color;
    }
}
