using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

// Builds scenes in code, as the host's scene would, and runs their frames.
static class Scene
{
	public static GameObject Hero;

	// A new scene over a new save folder: the game's singletons and the hero at heroX.
	public static void New(float heroX = -10)
	{
		Host.Reset();
		Application.persistentDataPath = Directory.CreateTempSubdirectory().FullName;
		var game = Create("Game");
		game.Add<DataPersistence>();
		game.Add<TranslationEngine>();
		game.Add<CollectibleManager>();
		game.Add<MoosemanDeath>();
		game.Add<MoosemanSpiritWorld>();
		game.Add<SpiritWorld>();
		var secretManager = game.Add<SecretManager>();
		secretManager.getSound = game.Add<AudioSource>();
		secretManager.foundSound = game.Add<AudioSource>();
		Create("Indicator", game).Add<CollectibleIndicator>().animator = Create("IndicatorAnimator", game).Add<Animator>();
		Create("Myth", game).Add<MythIndicator>().animator = Create("MythAnimator", game).Add<Animator>();
		var death = Create("Death", game);
		death.Add<Animator>();
		death.Add<DeathEffect>().audioSource = death.Add<AudioSource>();
		var camera = Create("Camera", game);
		camera.Add<Camera>();
		camera.Add<SmoothCamera2D>();
		Create("Shake", game).Add<CameraShake>();
		Hero = Create("Mooseman", null, heroX);
		Hero.Add<BoxCollider2D>();
		Hero.Add<Rigidbody2D>();
		Hero.Add<Animator>();
		Hero.Add<MoosemanMarker>();
		Hero.Add<MoosemanKarsController>();
		Hero.Add<MoosemanForceFieldController>();
		Create("ForceField", Hero).SetActive(false);
		game.SetActive(true);
		Hero.SetActive(true);
	}

	// A child of parent, or an inactive root: wire it, then SetActive(true), as a scene loads.
	public static GameObject Create(string name, GameObject parent = null, float positionX = 0)
	{
		var gameObject = new GameObject(name);
		gameObject.SetActive(parent != null);
		gameObject.transform.SetParent(parent == null ? null : parent.transform, false);
		gameObject.transform.position = new Vector3(positionX, 0, 0);
		return gameObject;
	}

	public static T Add<T>(this GameObject gameObject) where T : Component => gameObject.AddComponent<T>();

	// An active object at positionX with a trigger collider and T.
	public static T Trigger<T>(float positionX, float width = 1) where T : Component
	{
		var gameObject = Create(typeof(T).Name, null, positionX);
		gameObject.Add<BoxCollider2D>().size = new Vector2(width, 1);
		var component = gameObject.Add<T>();
		gameObject.SetActive(true);
		return component;
	}

	// Puts the hero at heroX and runs a frame, so triggers there fire.
	public static void Walk(float heroX)
	{
		Hero.transform.position = new Vector3(heroX, 0, 0);
		Host.Frame();
	}

	// Walks out of reach and back to heroX, so a trigger there fires again.
	public static void WalkOutAndBack(float heroX)
	{
		Walk(-10);
		Walk(heroX);
	}

	public static bool Saved(string collectibleId) =>
		File.ReadAllText(Path.Combine(Application.persistentDataPath, "collectibles.txt")).Contains(collectibleId);

	public static bool AnimationIs(Component component, string state) =>
		component.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName(state);
}
