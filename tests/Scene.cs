using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Builds scenes in code, as the host's scene would, and runs their frames.</summary>
static class Scene
{
    public static GameObject Hero;

    /// <summary>A new scene over a new save folder: the game's singletons and the hero at x.</summary>
    public static void New(float heroX = -10)
    {
        Host.Reset();
        Application.persistentDataPath = System.IO.Directory.CreateTempSubdirectory().FullName;
        var game = Go("Game");
        game.AddComponent<DataPersistence>();
        game.AddComponent<TranslationEngine>();
        game.AddComponent<CollectibleManager>();
        game.AddComponent<MoosemanDeath>();
        game.AddComponent<MoosemanSpiritWorld>();
        game.AddComponent<SpiritWorld>();
        var secrets = game.AddComponent<SecretManager>();
        secrets.getSound = game.AddComponent<AudioSource>();
        secrets.foundSound = game.AddComponent<AudioSource>();
        Go("Indicator", game).Add<CollectibleIndicator>().animator = Go("IndicatorAnim", game).Add<Animator>();
        Go("Myth", game).Add<MythIndicator>().animator = Go("MythAnim", game).Add<Animator>();
        var death = Go("Death", game);
        death.Add<Animator>();
        death.Add<DeathEffect>().audioSource = death.Add<AudioSource>();
        var camera = Go("Camera", game);
        camera.Add<Camera>();
        camera.Add<SmoothCamera2D>();
        Go("Shake", game).Add<CameraShake>();
        Hero = Go("Mooseman", null, heroX);
        Hero.Add<BoxCollider2D>();
        Hero.Add<Rigidbody2D>();
        Hero.Add<Animator>();
        Hero.Add<MoosemanMarker>();
        Hero.Add<MoosemanKarsController>();
        Hero.Add<MoosemanForceFieldController>();
        Go("ForceField", Hero).SetActive(false);
        game.SetActive(true);
        Hero.SetActive(true);
    }

    /// <summary>A child of parent, or an inactive root: wire it, then SetActive(true), as a scene loads.</summary>
    public static GameObject Go(string name, GameObject parent = null, float x = 0)
    {
        var go = new GameObject(name);
        go.SetActive(parent != null);
        go.transform.SetParent(parent == null ? null : parent.transform, false);
        go.transform.position = new Vector3(x, 0, 0);
        return go;
    }

    public static T Add<T>(this GameObject go) where T : Component => go.AddComponent<T>();

    /// <summary>An active object at x with a trigger collider and T.</summary>
    public static T Trigger<T>(float x, float width = 1) where T : Component
    {
        var go = Go(typeof(T).Name, null, x);
        go.Add<BoxCollider2D>().size = new Vector2(width, 1);
        var t = go.Add<T>();
        go.SetActive(true);
        return t;
    }

    /// <summary>Puts the hero at x and runs a frame, so triggers there fire.</summary>
    public static void Walk(float x)
    {
        Hero.transform.position = new Vector3(x, 0, 0);
        Host.Frame();
    }

    public static bool Saved(string id) =>
        System.IO.File.ReadAllText(System.IO.Path.Combine(Application.persistentDataPath, "collectibles.txt")).Contains(id);
}
