using UnityEngine;
using Xunit;

public class SecretsTest
{
    static SecretManager M => SingletonBehaviour<SecretManager>.Instance;
    static bool Has(string id) => SingletonBehaviour<CollectibleManager>.Instance.IsCollected(id);
    static bool NoSave => !System.IO.File.Exists(System.IO.Path.Combine(Application.persistentDataPath, "collectibles.txt"));
    static T Got<T>(T c) where T : Component { c.gameObject.SendMessage("SecretGet"); return c; }

    [Fact]
    public void HeroWalkingIntoSecretPlaysFoundSoundOnce()
    {
        Scene.New();
        Scene.Trigger<Secret>(0);
        Scene.Walk(0);
        Assert.True(M.foundSound.isPlaying);
        M.foundSound.Stop();
        Scene.Walk(-10);
        Scene.Walk(0);
        Assert.False(M.foundSound.isPlaying || M.getSound.isPlaying);
    }

    [Theory]
    [InlineData(true, false)]
    [InlineData(false, true)]
    [InlineData(false, false)]
    public void CodeListenerSavesAndPlaysAsFlagged(bool g, bool f)
    {
        Scene.New();
        var id = "SecretsTest" + g + f;
        var l = Scene.Trigger<SecretCodeInputListener>(5);
        (l.notifyGet, l.notifyFound, l.secretId) = (g, f, id);
        Got(l);
        Assert.Equal((g, g, g, f), (Has(id), !NoSave && Scene.Saved(id), M.getSound.isPlaying, M.foundSound.isPlaying));
    }

    [Theory]
    [InlineData(true, -12)]
    [InlineData(false, -8)]
    public void CameraListenerSettlesCameraOnItsSide(bool left, float x)
    {
        Scene.New();
        var c = SingletonBehaviour<SmoothCamera2D>.Instance;
        c.target = Scene.Hero.transform;
        var l = Scene.Trigger<CameraPositionListener>(5);
        (l.leftPosition, l.notifyFound) = (left, true);
        Got(l);
        Host.Run(3);
        Assert.True(M.foundSound.isPlaying);
        Assert.Equal(x, c.transform.position.x, 0.01f);
    }

    [Fact]
    public void DeleteListenerDestroysItsObjectsAtFrameEnd()
    {
        Scene.New();
        var l = Scene.Trigger<GameObjectDeleteListener>(5);
        var o = new[] { new GameObject("A"), new GameObject("B") };
        (l.gameObjects, l.notifyGet, l.secretId) = (o, true, "SecretsTestDelete");
        Got(l);
        Assert.True(o[1] != null && Scene.Saved("SecretsTestDelete") && M.getSound.isPlaying);
        Host.Frame();
        Assert.All(o, x => Assert.True(x == null));
    }

    [Fact]
    public void DisableSecretHidesObjectAndSavesNothing()
    {
        Scene.New();
        var d = Scene.Trigger<SecretGameObjectDisable>(5);
        d.disabledObject = new GameObject("D");
        Got(d);
        Assert.True(M.foundSound.isPlaying && !d.disabledObject.activeSelf && NoSave);
    }

    [Theory]
    [InlineData("SecretGet")]
    [InlineData("SimonSaysSolved")]
    public void TweenMovesTargetToEndAtSpeed(string message)
    {
        Scene.New();
        var t = Scene.Trigger<SecretPositionTween>(5);
        (t.target, t.start, t.end, t.speed) = (new GameObject("T"), new GameObject("S").transform, Scene.Go("E", null, 10).transform, 2);
        t.secret = t.gameObject.Add<SecretCollectible>();
        Host.Frame();
        t.gameObject.SendMessage(message);
        Assert.True(M.foundSound.isPlaying);
        foreach (var x in new[] { 5, 10, 10 })
        {
            Host.Run(2.5f);
            Assert.Equal(x, t.target.transform.position.x, 0.01f);
        }
    }
}
