/*
 * Fades a sprite's alpha toward opaque while activated and toward transparent while deactivated,
 * changing by alphaSpeed per second each frame. Activate and Deactivate only flip a flag; Update
 * reads the alpha through GetColor and writes it through SetColor, both overridable.
 */
using UnityEngine;

public class Incarnation : MonoBehaviour
{

    public GameObject physics;
    public float alphaSpeed;
    public bool ignoreParentSpeed = false;

    protected SpriteRenderer sprite;
    protected bool activated;

    void Awake()
    {
        // Assigns sprite already during Awake; Unity still calls Start again afterwards.
        Start();
    }

    protected virtual void Start()
    {
        sprite = GetComponent<SpriteRenderer>();
     
    }


    public void Activate()
    {
        activated = true;
    }

    public void Deactivate()
    {
        activated = false;
    }


    protected virtual void SetColor(float colorAlpha)
    {
        SetSpriteColor(sprite, colorAlpha);

    }

    protected static void SetSpriteColor(SpriteRenderer sr, float colorAlpha)
    {
        Color color = sr.color;
        color.a = colorAlpha;
        sr.color = color;
    }

    protected virtual Color GetColor()
    {
        return sprite.color;
    }

    protected virtual void UpdateColor()
    {
        Color color = GetColor();


        if (activated && color.a < 1.0f)
        {
            // For example, alpha 0.9, alphaSpeed 2 and deltaTime 0.1 give 1.1, which is clamped to
            // 1.0.
            float colorAlpha = Mathf.Clamp01(color.a + alphaSpeed * Time.deltaTime);
            SetColor(colorAlpha);
        }

        if (!activated && color.a > 0.0f)
        {
            float colorAlpha = Mathf.Clamp01(color.a - alphaSpeed * Time.deltaTime);
            SetColor(colorAlpha);
        }
    }

    private void Update()
    {
        UpdateColor();
    }
 
}
