using UnityEngine;
using Xunit;

public class PuzzlesTest
{
    KarsPuzzleElement[] e = new KarsPuzzleElement[3];
    SimonSaysElement[] s = new SimonSaysElement[3];
    Animator a;

    static T Obj<T>(GameObject o, float x) where T : Component
    {
        var g = Scene.Go("P", o, x);
        g.Add<BoxCollider2D>(); g.Add<Animator>(); g.Add<AudioSource>();
        return g.Add<T>();
    }

    void Kars()
    {
        Scene.New();
        var g = Scene.Go("K"); a = g.Add<Animator>(); var k = g.Add<KarsPuzzleManager>();
        (k.correctCombination, k.animation) = (new[] { 2, 0, 1 }, g.Add<KarsPuzzleAnimation>());
        for (int i = 0; i < 3; i++) (e[i] = Obj<KarsPuzzleElement>(g, 3 * i + 3)).id = i;
        g.SetActive(true); Host.Frame();
        k.ShowCorrectCombination();
    }

    // Each idol: 1 lit, 2 blinking, 0 off.
    void Touch(string k, params int[] ids)
    {
        foreach (var i in ids) { Scene.Walk(-10); Scene.Walk(3 * i + 3); }
        Assert.Equal(k, string.Concat(e.Select(x => x.IsLit ? 1 : x.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("Blink") ? 2 : 0)));
    }

    [Fact]
    public void KarsShowsAndSolves()
    {
        Kars();
        Touch("002");
        foreach (var (i, k) in new[] { (2, "202"), (0, "222"), (1, "222") }) { e[i].BlinkEnd(); Touch(k); }
        Touch("111", 2, 0, 1); Assert.True(a.GetBool("Solved"));
        Touch("111", 2);
    }

    [Fact]
    public void KarsEarlyLitAndWrongTouches()
    {
        Kars();
        Touch("002", 2);
        foreach (var i in new[] { 2, 0, 1 }) e[i].BlinkEnd();
        Touch("221", 2, 2);
        Touch("002", 1);
        Touch("002", 2);
    }

    [Fact]
    public void RotatingTurnsAndSolvesOnce()
    {
        Kars();
        var g = Scene.Go("R"); var r = g.Add<RotatingPuzzleManager>();
        var p = r.pieces = new RotatingPuzzlePiece[2]; r.solveListener = a.gameObject;
        float Z(int i) => Mathf.DeltaAngle(0, p[i].transform.rotation.eulerAngles.z);
        for (int i = 0; i < 2; i++)
        {
            var x = p[i] = Obj<RotatingPuzzlePiece>(g, 20);
            (x.rotatingPart = x.transform).rotation = Quaternion.Euler(0, 0, 20 + 309 * i);
            (x.velocity, x.rotatingSound) = (150 * i - 50, x.GetComponent<AudioSource>());
        }
        g.SetActive(true);
        var h = p[0];
        h.RotateStart(); Host.Run(.1f); Assert.True(h.rotatingSound.isPlaying);
        h.RotateEnd(); Host.Run(.1f);
        Assert.Equal(15, Z(0), .01); Assert.False(h.rotatingSound.isPlaying);
        h.RotateStart(); Host.Run(.28f); h.RotateEnd();
        p[1].RotateStart(); Host.Run(.3f);
        Assert.False(a.GetBool("Solved"));
        Host.Frame(); Assert.True(a.GetBool("Solved"));
        a.ResetTrigger("Solved"); h.RotateStart(); Host.Run(1); Assert.False(a.GetBool("Solved"));
        Assert.Equal(0, Mathf.Abs(Z(0)) + Mathf.Abs(Z(1)), .1);
    }

    // "wX P": hero walks to X, "sI P": element I's animation ends; P: elements played
    void Do(string steps)
    {
        foreach (var c in steps.Split(','))
        {
            var q = c.Split(' '); var n = int.Parse(q[0][1..]);
            if (c[0] == 'w') Scene.Walk(n); else s[n].StopAnimation();
            Assert.Equal(q[1], string.Concat(s.Select((x, i) => { var b = x.animator.GetBool("Say"); x.animator.ResetTrigger("Say"); return b ? i + "" : ""; })));
        }
    }

    Transform Simon(bool simple)
    {
        Scene.New();
        var g = Scene.Go("S"); g.Add<BoxCollider2D>();
        var t = Scene.Go("T").Add<SecretPositionTween>();
        var o = t.target = t.gameObject;
        (t.start, t.end, t.secret) = (g.transform, Scene.Go("B", null, 5).transform, o.Add<SecretCollectible>());
        var m = g.Add<SimonSaysManager>();
        (m.simple, m.pattern, m.failSound, m.solveTarget, m.elements) = (simple, new[] { 0, 1, 2 }, g.Add<AudioSource>(), o, s);
        for (int i = 0; i < 3; i++) { var x = s[i] = Obj<SimonSaysElement>(g, 3 * i + 3); (x.manager, x.animator) = (m, x.GetComponent<Animator>()); }
        g.SetActive(true); o.SetActive(true); Host.Frame();
        return o.transform;
    }

    [Fact]
    public void SimonSimpleSolves()
    {
        var t = Simon(true);
        Do("w0 0,s0 ,w3 1,s1 ,w6 2,s2 ,w9 ");
        Host.Run(5); Assert.Equal(5, t.position.x);
        Do("w0 ");
    }

    [Fact]
    public void SimonFullGrowsRounds()
    {
        var t = Simon(false);
        Do("w0 0,s0 ,w3 0,s0 1,s1 ,w-10 ,w3 0,s0 ,w6 1,s1 0,s0 1,s1 2,s2 ");
        Do("w3 0,s0 ,w6 1,s1 ,w9 2,s2 0,s0 1,s1 2");
        Host.Run(1); Assert.Equal(0, t.position.x);
        Do("s2 ");
        Host.Run(5); Assert.Equal(5, t.position.x);
    }

    [Fact]
    public void SimonWrongAndFireTouches()
    {
        Simon(true); s[1].fire = true;
        Do("w0 0,s0 ,w9 0");
        Assert.True(s[0].manager.failSound.isPlaying);
        Do("s0 ,w3 1,s1 ,w6 ");
        Scene.Hero.transform.Find("ForceField").gameObject.SetActive(true);
        Do("w-10 ,w6 2");
    }

    [Fact]
    public void SimonShiftRotatesPattern()
    {
        Scene.New();
        var ms = Enumerable.Range(0, 30).Select(_ => Scene.Trigger<SimonSaysManager>(50)).ToList();
        foreach (var m in ms) (m.pattern, m.shiftPattern) = (new[] { 0, 1, 2, 3 }, true);
        Host.Frame();
        Assert.All(ms, m => Assert.Contains(string.Concat(m.pattern), "0123012"));
        Assert.True(ms.DistinctBy(m => m.pattern[0]).Count() > 1);
    }
}
