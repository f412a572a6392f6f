/*
 * Spirit whose fade level is an AudioSource volume: it registers with SpiritWorld, and its color
 * overrides read and write only the volume as alpha.
 */
using UnityEngine;

public class AudioSpirit : Incarnation
{
    public AudioSource audioSource;

    protected override void Start()
    {
        SingletonBehaviour<SpiritWorld>.Instance.RegisterSpirit(this);
        audioSource = GetComponent<AudioSource>();
        base.Start();
    }

    protected override void SetColor(float alpha)
    {
        audioSource.volume = alpha;
    }

    protected override Color GetColor()
    {
        return new Color(1, 1, 1, audioSource.volume);
    }
}
