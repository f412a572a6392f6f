using UnityEngine;
using Xunit;
using static System.Math;

public class SpiritWorldTest
{
    static MoosemanSpiritWorld W => SingletonBehaviour<MoosemanSpiritWorld>.Instance;

    static T Inc<T>(bool plasma = false) where T : Incarnation
    {
        var go = Scene.Go(typeof(T).Name);
        go.Add<SpriteRenderer>();
        go.Add<AudioSource>();
        if (plasma) go.Add<EasySprite_PlasmaRainbow>();
        var t = go.Add<T>();
        t.alphaSpeed = 2;
        go.SetActive(true);
        return t;
    }

    static double A(Component c) => Round(c.GetComponent<SpriteRenderer>().color.a, 2);

    static double V(AudioSpirit a) => Round(a.audioSource.volume, 2);

    [Fact]
    public void EnteringAndLeavingFadesSpiritsInAndHumanObjectsOut()
    {
        Scene.New();
        var a = Inc<AudioSpirit>();
        var b = Inc<BearHackSpirit>();
        var h = Inc<CollectibleHumanObject>();
        var c = Inc<CollectibleHumanObject>(true);
        c.clamp = true; c.minVal = .3f; c.maxVal = 1;
        var p = c.GetComponent<EasySprite_PlasmaRainbow>();
        double[] S() => new[] { V(a), A(b), A(h), A(c), Round(p._Alpha, 2) };
        Assert.Equal(0, A(b));
        Host.Run(.5f);
        Assert.Equal(new[] { 0, 0, 1, 1, 1.0 }, S());
        W.EnterSpiritWorld();
        Host.Run(.24f);
        Assert.Equal(new[] { .48, .48, .52, .52, .52 }, S());
        Host.Run(.26f);
        Assert.Equal(new[] { 1, 1, 0, .3, .3 }, S());
        W.ExitSpiritWorld();
        Host.Run(.5f);
        Assert.Equal(new[] { 0, 0, 1, 1, 1.0 }, S());
    }

    [Fact]
    public void IncarnationsAddedOrReEnabledTakeTheCurrentWorld()
    {
        Scene.New();
        W.EnterSpiritWorld();
        var a = Inc<AudioSpirit>();
        var b = Inc<BearHackSpirit>();
        var h = Inc<CollectibleHumanObject>();
        Host.Run(.1f);
        Assert.Equal((1, 1, .8), (V(a), A(b), A(h)));
        W.ExitSpiritWorld();
        Host.Run(.1f);
        b.enabled = false; b.enabled = true;
        Assert.Equal(0, A(b));
    }

    [Fact]
    public void MusicCrossfadesWithinTargetVolume()
    {
        Scene.New();
        var go = Scene.Go("Music");
        var m = go.Add<AudioSpiritWorld>();
        var e = m.exploreMusic = go.Add<AudioSource>();
        var s = m.exploreSpiritMusic = go.Add<AudioSource>();
        e.enabled = s.enabled = false;
        e.volume = .7f; s.volume = 0;
        go.SetActive(true);
        void R(int n, double ev, double sv)
        {
            for (int i = 0; i < n; i++)
            {
                Host.Frame();
                Assert.InRange(e.volume, 0, .7f);
                Assert.InRange(s.volume, 0, .7f);
            }
            Assert.Equal((ev, sv), (Round(e.volume, 2), Round(s.volume, 2)));
        }
        R(5, .7, 0);
        W.EnterSpiritWorld();
        R(170, .02, .68);
        R(5, 0, .7);
        W.ExitSpiritWorld();
        R(170, .68, .02);
        R(5, .7, 0);
        m.EnableMusic();
        Assert.True(e.enabled && s.enabled);
    }
}
