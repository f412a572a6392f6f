/*
 * Crossfades two music tracks as MoosemanSpiritWorld reports entering or leaving the spirit world.
 * The subscribed callbacks only flip a flag, and Update moves the two volumes in opposite
 * directions at volumeSpeed per second, capped to 0 to targetVolume.
 */
using UnityEngine;

public class AudioSpiritWorld : MonoBehaviour
{
    public AudioSource exploreMusic;
    public AudioSource exploreSpiritMusic;

    private bool inSpiritWorld;

    public float volumeSpeed = 0.2f;
    public float targetVolume = 0.7f;

    private void Start()
    {
        SingletonBehaviour<MoosemanSpiritWorld>.Instance.SubscribeToSpiritWorld(EnterSpiritWorld, ExitSpiritWorld);
    }

    public void EnableMusic()
    {
        exploreMusic.enabled = true;
        exploreSpiritMusic.enabled = true;
    }

    void Update()
    {
        // The spirit track moves in lockstep, so only exploreMusic's volume decides when a fade
        // stops. With volumeSpeed 0.2 and targetVolume 0.7, a full crossfade takes 0.7 / 0.2 = 3.5
        // seconds.
        if (inSpiritWorld && exploreMusic.volume > 0)
        {
            exploreMusic.volume -= volumeSpeed * Time.deltaTime;
            exploreSpiritMusic.volume += volumeSpeed * Time.deltaTime;
        }
        if (!inSpiritWorld && exploreMusic.volume < targetVolume)
        {
            exploreMusic.volume += volumeSpeed * Time.deltaTime;
            exploreSpiritMusic.volume -= volumeSpeed * Time.deltaTime;
        }

        exploreSpiritMusic.volume = Mathf.Clamp(exploreSpiritMusic.volume, 0, targetVolume);
        exploreMusic.volume = Mathf.Clamp(exploreMusic.volume, 0, targetVolume);
    }

    private void ExitSpiritWorld()
    {
        inSpiritWorld = false;
    }

    private void EnterSpiritWorld()
    {
        inSpiritWorld = true;
    }
}
