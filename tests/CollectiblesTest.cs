using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class CollectiblesTest
{
    const string T = "CollectiblesTest", F = "CollectibleFound";
    static CollectibleManager M => CollectibleManager.Instance;
    static SecretManager S => SecretManager.Instance;
    static Animator Hint => CollectibleIndicator.Instance.animator;

    static SecretCollectible Pickup(string id, float x)
    {
        var c = Scene.Trigger<SecretCollectible>(x);
        (c.collectibleId, c.deletedObject) = (id, Scene.Go("O", c.gameObject));
        return c;
    }

    static CollectibleMenu Menu(int n = 52)
    {
        var c = Scene.Go("C");
        var g = Scene.Go("M", c).Add<CollectibleMenu>();
        (g.elementCount, g.buttonParent, g.notCollectedSprite) = (n, Scene.Go("P", g.gameObject).transform, new Sprite { name = "no" });
        var b = g.collectibleButtonPrefab = Scene.Go("B");
        b.Add<Button>();
        b.Add<Image>();
        b.Add<ChangeScreenButton>();
        b.Add<CollectibleButton>().exclamationMark = Scene.Go("!", b);
        b.SetActive(true);
        var o = g.collectibleScreenPrefab = Scene.Go("S");
        var s = o.Add<CollectibleScreen>();
        (s.titleText, s.collectibleText, s.bookLinkText) = (Scene.Go("T", o).Add<Text>(), Scene.Go("X", o).Add<Text>(), Scene.Go("B", o).Add<Text>());
        (s.image, s.changeScreenButton) = (o.Add<Image>(), Scene.Go("K", o).Add<ChangeScreenButton>());
        c.SetActive(true);
        Host.Frame();
        return g;
    }

    static (bool, string, bool) Shows(GameObject b) =>
        (b.GetComponent<Button>().interactable, b.GetComponent<Image>().sprite.name, b.GetComponent<CollectibleButton>().exclamationMark.activeSelf);

    [Fact]
    public void PickupOnce()
    {
        Scene.New();
        var a = Pickup("Collectible3", 0).deletedObject.Add<Animator>();
        a.enabled = false;
        Scene.Walk(0);
        Assert.True(S.getSound.isPlaying && Hint.GetBool(F) && a.enabled && a.GetBool("Delete")
            && M.IsCollected("Collectible3") && Scene.Saved("Collectible3"));
        S.getSound.Stop();
        Hint.ResetTrigger(F);
        Scene.Walk(-5);
        Scene.Walk(0);
        Assert.False(S.getSound.isPlaying || Hint.GetBool(F));
    }

    [Fact]
    public void PickupOptions()
    {
        Scene.New();
        var c = Pickup(T, 0);
        (c.muteSound, c.showHint) = (true, false);
        var d = Pickup("Collectible4", 5);
        d.dynamicLoad = true;
        var r = d.deletedObject.Add<SpriteRenderer>();
        Scene.Walk(0);
        Assert.True(!S.getSound.isPlaying && !Hint.GetBool(F) && c.deletedObject == null);
        Assert.True(M.IsCollected(T) && Scene.Saved(T) && r.sprite.name == "blank");
    }

    [Fact]
    public void Save()
    {
        Scene.New();
        var (m, log) = (M, new List<string>());
        var n = m.CollectedNumber();
        Application.logMessageReceived = (s, _, t) => log.Add(t + s);
        m.enabled = false;
        m.enabled = true;
        Assert.Equal(("WarningNo collectibles loaded", n), (Assert.Single(log), m.CollectedNumber()));
        File.WriteAllLines(Path.Combine(Application.persistentDataPath, "collectibles.txt"), [T + "S"]);
        m.enabled = false;
        m.enabled = true;
        Assert.True(m.IsCollected(T + "S"));
    }

    [Fact]
    public void UncollectedUntilAllCollected()
    {
        Scene.New();
        var m = M;
        for (int i = 1; i < 60; i++) m.SetCollected(i < 52 ? "Collectible" + i : MythUtil.MythId(T + i));
        Assert.Equal((false, "no", false), Shows(Menu().buttons[51]));
        Assert.False(m.AllCollected());
        m.SetCollected("Collectible52");
        Assert.True(m.AllCollected());
    }

    [Fact]
    public void Gallery()
    {
        Scene.New();
        S.GetSecret("Collectible5");
        var g = Menu();
        var c = g.transform.parent;
        var b = g.buttons[4].GetComponent<ChangeScreenButton>();
        var s = b.nextScreen.GetComponent<CollectibleScreen>();
        Assert.Equal((52, 53, 52), (g.buttonParent.childCount, c.childCount, Enumerable.Range(0, 53).Count(i => !c.GetChild(i).gameObject.activeSelf)));
        Assert.Equal((true, "blank", true), Shows(b.gameObject));
        for (int i = 0; i < 2; i++)
        {
            b.ChangeScreen();
            Assert.True(!g.gameObject.activeSelf && s.gameObject.activeSelf && M.IsViewed("Collectible5") && Scene.Saved("VIEWEDCollectible5"));
            Assert.Equal(("Collectible 5", "\t\tPlaceholder text for collectible 5.\n\t\tSecond line.", "Book 1"), (s.titleText.text, s.collectibleText.text, s.bookLinkText.text));
            s.changeScreenButton.ChangeScreen();
            Assert.Equal((true, false, (true, "blank", false)), (g.gameObject.activeSelf, s.gameObject.activeSelf, Shows(b.gameObject)));
        }
        Assert.Contains("COLLECTIBLE53_IMAGE", Assert.Throws<Exception>(() => Menu(53)).Message);
    }

    [Fact]
    public void Myth()
    {
        Scene.New();
        Scene.Trigger<MythIdol>(0).mythId = "2";
        var q = Scene.Trigger<MythIdol>(5);
        (q.mythId, q.showHint) = (T, false);
        var h = MythIndicator.Instance.animator;
        Scene.Walk(5);
        Assert.True(!h.GetBool(F) && M.IsCollected(MythUtil.MythId(T)));
        Scene.Walk(0);
        var id = MythUtil.MythId("2");
        Assert.True(h.GetBool(F) && M.IsCollected(id) && Scene.Saved(id) && !S.getSound.isPlaying);
    }
}
