/*
 * Runs scripted scene pieces end to end: the voipel chase, voipel clouds and collectibles, Vorsa's
 * emergence, the Pera tree, the Kars ritual, grass wind timing, the position normalizer,
 * mouse-following physics and the smooth camera. Each test starts with Scene.New. Objects are then
 * wired either through Create and Trigger, which place them at an x, or through NewComponent,
 * which makes a bare GameObject. After Walk, Host.Frame or Host.Run, state is read from the
 * camera's x, the hero's Rigidbody2D velocity, animator triggers, particle and audio playing
 * flags, and active flags.
 */
using UnityEngine;
using Xunit;
using static Scene;

public class ScenesTest
{
	static Transform Point(float positionX = 0) => Create("Point", null, positionX).transform;
	/// <summary>
	/// This calls new GameObject directly, so unlike Create, the object keeps its default active
	/// state and sits at the origin.
	/// </summary>
	static T NewComponent<T>(string name = "Object") where T : Component => new GameObject(name).Add<T>();
	static Animator NewAnimator() => Create("Animator").Add<Animator>();
	static SmoothCamera2D Camera2D => SmoothCamera2D.Instance;
	static float CameraX => Camera2D.transform.position.x;
	/// <summary>
	/// The horizontal speed of the hero's Rigidbody2D, which the scene scripts set to stop the hero
	/// or let him run again.
	/// </summary>
	static float HeroSpeed => MoosemanMarker.Instance.Rigidbody.velocity.x;
	static bool Playing(GameObject particles) => particles.GetComponent<ParticleSystem>().isPlaying;
	static bool Near(float actual, float expected, float tolerance = .01f) => Mathf.Abs(actual - expected) < tolerance;
	/// <summary>
	/// A failure reports only that some condition was false, not which one.
	/// </summary>
	static void AssertAll(params bool[] conditions) => Assert.DoesNotContain(false, conditions);
	static void KillHero() => MoosemanDeath.Instance.Kill("");

	[Fact]
	public void VoipelChase()
	{
		Scene.New(0);
		var voipel = Create("Voipel");
		var helper = voipel.Add<VoipelChaseAnimationHelper>();
		var animator = voipel.Add<Animator>();
		var interpolation = helper.pi = voipel.Add<GameObjectPositionInterpolation>();
		interpolation.enabled = false;
		interpolation.start = Point();
		interpolation.end = Point(10);
		helper.cameraTarget = Point();
		helper.lighting = [NewAnimator()];
		helper.chaseAudio = voipel.Add<AudioSource>();
		helper.particles = Create("Particles");
		helper.smallParticles = Create("SmallParticles");
		helper.rainParticles = Create("RainParticles");
		GameObject[] particles = [helper.particles, helper.smallParticles, helper.rainParticles];
		foreach (var particle in particles)
		{
			particle.Add<ParticleSystem>().Play();
		}
		voipel.SetActive(true);
		Trigger<VoipelChaseEnd>(20).vcah = helper;
		// The hero is given its default speed and a full right stick before the chase, so a later
		// HeroSpeed of 0 shows that the emergence stopped him.
		MoosemanKarsController.Instance.StartDeafaultSpeed();
		Input.SetAxis("Horizontal", 1);
		Host.Frame();
		helper.StartEmerge();
		helper.Flash(0);
		Host.Frame();
		AssertAll(Camera2D.target == helper.cameraTarget, HeroSpeed == 0, helper.lighting[0].GetBool("Flash"), CameraX != 0);
		// Half a second into the chase, the voipel is at x 5 on its way from 0 to 10, and the hero
		// runs at 8.
		helper.StartChase();
		Host.Run(.5f);
		AssertAll(helper.chaseAudio.isPlaying, particles[0].activeSelf, !Playing(particles[1]), HeroSpeed == 8);
		AssertAll(Near(CameraX, 0, .05f), Near(voipel.transform.position.x, 5));
		// A death sends the voipel back to its start; after one frame it is only .2 along.
		KillHero();
		Host.Frame();
		Assert.True(Near(voipel.transform.position.x, .2f));
		// VoipelChaseEnd at x 20 ends the chase: the chase audio, main particles and rain stop,
		// the small particles start, and the hero stops.
		Walk(20);
		Host.Frame();
		AssertAll(!helper.chaseAudio.isPlaying, !Playing(particles[0]), Playing(particles[1]), !Playing(particles[2]));
		AssertAll(!interpolation.enabled, HeroSpeed == 0, animator.GetBool("StopChase"));
		// ChaseEnding gives the hero back speed 8 and returns the camera to him.
		helper.ChaseEnding();
		Host.Frame();
		AssertAll(HeroSpeed == 8, Camera2D.target == Hero.transform);
	}

	[Fact]
	public void VoipelCloudsAndCollection()
	{
		Scene.New();
		var spawner = Trigger<VoipelCloudSpawner>(0);
		var spawnPoint = spawner.spawnPoint = Create("SpawnPoint", spawner.gameObject).transform;
		spawner.hintPrefab = new GameObject("Hint");
		spawner.cloudPrefab = new GameObject("Cloud");
		// The spawner shows a hint for hintDuration 1, then a cloud scaled by scaleCoeff 2 for
		// cloudDuration 3, both placed from the camera's x.
		spawner.scaleCoeff = 2;
		spawner.speed = 2;
		spawner.xOffset = 3;
		spawner.hintDuration = 1;
		spawner.cloudDuration = 3;
		Transform Spawned(string name) => spawnPoint.Find(name);
		Camera2D.transform.position = new Vector3(6, 0);
		WalkOutAndBack(0);
		Host.Run(.9f);
		// The hint stands at the camera's x of 6.
		Assert.Equal(6, Spawned("Hint").position.x);
		Host.Run(.1f);
		var cloud = Spawned("Cloud");
		// The cloud starts near camera x 6 plus xOffset 3, which is 9, and has already moved a
		// little, to 8.96.
		AssertAll(Spawned("Hint") == null, cloud.localScale == Vector3.one * 2, Near(cloud.position.x, 8.96f));
		Host.Run(3);
		// Once the cloud's time is over, re-entering spawns nothing until the hero dies.
		WalkOutAndBack(0);
		AssertAll(Spawned("Cloud") == null, Spawned("Hint") == null);
		KillHero();
		WalkOutAndBack(0);
		Assert.True(Spawned("Hint") != null);
		// A death also removes a hint or cloud that is still showing.
		KillHero();
		Host.Frame();
		Assert.True(Spawned("Hint") == null);
		WalkOutAndBack(0);
		Host.Run(1);
		Assert.True(Spawned("Cloud") != null);
		KillHero();
		Host.Frame();
		Assert.True(Spawned("Cloud") == null);
		var collection = NewComponent<VoipelCollection>();
		var collectedColor = collection.collectedColor = new Color(1, 0, 0);
		// Collectible i colours renderer i, matched through its id.
		SpriteRenderer[] renderers = [Create("First").Add<SpriteRenderer>(), Create("Second").Add<SpriteRenderer>()];
		collection.collectibles = renderers;
		var regularTrigger = collection.regularAnimationTrigger = new GameObject("RegularTrigger");
		collection.voipelAnimator = NewAnimator();
		collection.dialogueStarter = Create("DialogueStarter");
		collection.finishCollectible = Create("FinishCollectible");
		for (int i = 0; i < 2; i++)
		{
			var collectible = Trigger<VoipelCollectible>(20 + 5 * i);
			collectible.id = i;
			collectible.collection = collection;
		}
		// The first collectible activates the regular animation trigger. The last one turns it off
		// again and activates the dialogue starter.
		Walk(20);
		AssertAll(renderers[0].color.Equals(collectedColor), regularTrigger.activeSelf);
		Walk(25);
		AssertAll(renderers[1].color.Equals(collectedColor), !regularTrigger.activeSelf, collection.dialogueStarter.activeSelf);
		// DialogueFinish sets the hero's speed to 3 and replaces the dialogue starter with the
		// finish collectible.
		collection.DialogueFinish();
		Host.Frame();
		AssertAll(HeroSpeed == 3, collection.voipelAnimator.GetBool("DialogueFinish"));
		AssertAll(!collection.dialogueStarter.activeSelf, collection.finishCollectible.activeSelf);
	}

	[Fact]
	public void VorsaPeraTreeAndKarsRitual()
	{
		Scene.New();
		var vorsa = NewComponent<Vorsa>().gameObject.Add<Animator>();
		var emerge = Trigger<VorsaEmerge>(0);
		emerge.vorsaAnimator = vorsa;
		emerge.duration = 2;
		emerge.grasses = [NewAnimator()];
		emerge.animalObjs = [NewAnimator()];
		// Named as the camera bounds, this box at x 0 limits the camera: at 1.9 s the camera is
		// held at x .5, although its target is at 9.
		emerge.cameraBounds = NewComponent<BoxCollider2D>(GameObjectNames.CAMERA_BOUNDS).gameObject;
		Trigger<VorsaKillTrigger>(5);
		var heroAnimator = Hero.GetComponent<Animator>();
		Camera2D.target = Point(9);
		bool AllTriggered(string trigger) => heroAnimator.GetBool(trigger) && emerge.grasses[0].GetBool(trigger) && emerge.animalObjs[0].GetBool(trigger);
		Walk(0);
		Host.Run(1.9f);
		AssertAll(vorsa.GetBool("Emerge"), AllTriggered("ToWind"), !heroAnimator.GetBool("FromWind"), CameraX == .5f);
		// At duration 2 the wind turns back and the bounds are deactivated; a second later the
		// camera has reached about 9.
		Host.Run(.1f);
		AssertAll(AllTriggered("FromWind"), !emerge.cameraBounds.activeSelf);
		Host.Run(1);
		Assert.True(Near(CameraX, 9, .1f));
		Walk(5);
		Assert.True(vorsa.GetBool("Kill"));
		var landing = NewComponent<VorsaLanding>();
		var grass = NewAnimator();
		landing.grasses = [grass];
		landing.StartWind();
		AssertAll(grass.GetBool("ToWind"), !grass.GetBool("FromWind"));
		landing.StopWind();
		Assert.True(grass.GetBool("FromWind"));
		var orderUtil = NewComponent<VorsaEmergeAnimationUtil>();
		var sprite = orderUtil.sprite = Create("Sprite").Add<SpriteRenderer>();
		orderUtil.orderNum = 2.7f;
		// orderNum 2.7 becomes sortingOrder 2, its whole part.
		orderUtil.SetOrder();
		Assert.Equal(2, sprite.sortingOrder);
		// An ArrowTrigger collider at x 0 fells the tree once. The shot's collider is then
		// disabled, so a second arrow triggers nothing.
		var shot = Trigger<PeraTreeShot>(0);
		var tree = shot.treeAnimator = NewAnimator();
		NewComponent<BoxCollider2D>("ArrowTrigger");
		Host.Frame();
		AssertAll(tree.GetBool("Fall"), !shot.GetComponent<BoxCollider2D>().enabled);
		tree.ResetTrigger("Fall");
		NewComponent<BoxCollider2D>("ArrowTrigger");
		Host.Frame();
		Assert.False(tree.GetBool("Fall"));
		var fall = NewComponent<PeraTreeFall>();
		fall.particles = [Create("Particles").Add<ParticleSystem>()];
		fall.fallSound = Create("FallSound").Add<AudioSource>();
		fall.dust = [NewAnimator(), NewAnimator()];
		fall.boxCollider = Create("Collider").Add<BoxCollider2D>();
		fall.StartFall();
		AssertAll(fall.particles[0].isPlaying, fall.fallSound.isPlaying);
		fall.EndFall();
		AssertAll(fall.dust.All(dust => dust.GetBool("Dust")), fall.boxCollider.gameObject.activeSelf);
		var ritual = NewComponent<KarsRitual>();
		ritual.karsAnimator = NewAnimator();
		ritual.cameraSize = 8;
		var camera = Camera.main;
		// While the ritual runs, the orthographic size is put back to cameraSize 8 every frame;
		// after StopRitual, a change to 3 stays.
		ritual.StartRitual();
		Host.Frame();
		AssertAll(ritual.karsAnimator.GetBool("Land"), camera.orthographicSize == 8);
		camera.orthographicSize = 3;
		Host.Frame();
		Assert.Equal(8, camera.orthographicSize);
		ritual.StopRitual();
		camera.orthographicSize = 3;
		Host.Frame();
		Assert.Equal(3, camera.orthographicSize);
	}

	[Fact]
	public void GrassPositionMouseAndCameraFollow()
	{
		Scene.New();
		var animator = NewComponent<Animator>();
		animator.gameObject.Add<GrassWindRandomizer>().animationName = "Wind";
		float NormalizedTime() => animator.GetCurrentAnimatorStateInfo(0).normalizedTime;
		// Entering Wind picks a start time in (0, 1], which does not change over .1 s here;
		// re-entering Wind after Idle picks a different time.
		animator.Play("Wind");
		Host.Frame();
		var firstTime = NormalizedTime();
		Host.Run(.1f);
		AssertAll(AnimationIs(animator, "Wind"), firstTime > 0, firstTime <= 1, NormalizedTime() == firstTime);
		animator.Play("Idle");
		Host.Frame();
		animator.Play("Wind");
		Host.Frame();
		AssertAll(NormalizedTime() > 0, NormalizedTime() <= 1, NormalizedTime() != firstTime);
		// The box is 4 wide at x 4, spanning 2 to 6. The value is (heroX - 2) / 4, capped at 1: x
		// 3 gives .25, x 6.2 gives 1.05 capped to 1, and x 10, outside the box, keeps the last
		// value.
		var normalizer = Trigger<PositionValueNormalizer>(4, 4);
		float ValueAt(float heroX)
		{
			Walk(heroX);
			return normalizer.value;
		}
		Assert.Equal((.25f, 1f, 1f), (ValueAt(3), ValueAt(6.2f), ValueAt(10)));
		// Inverted, the value is 1 minus that: x 3 gives .75, and x 1.8 gives 1 - (-.05) = 1.05,
		// again capped to 1.
		normalizer.invert = true;
		Assert.Equal((.75f, 1f, 1f), (ValueAt(3), ValueAt(1.8f), ValueAt(10)));
		var body = NewComponent<FollowMousePhysics>().gameObject.Add<Rigidbody2D>();
		body.transform.position = new Vector3(2, 0);
		// With the body at x 2 and the mouse held still, the leftward velocity is larger after the
		// second frame than after the first.
		Input.mousePosition = new Vector3(1068, 540);
		Host.Frame();
		Assert.Equal(-.09f, body.velocity.x, 1e-4f);
		Host.Frame();
		Assert.Equal(-.17984f, body.velocity.x, 1e-4f);
		var target = Camera2D.target = Point(10);
		// RightPosition leads the target by 2: in one frame the camera moves to between 1 and 2,
		// then settles near 12, the target's 10 plus 2.
		Camera2D.RightPosition();
		Host.Frame();
		AssertAll(CameraX > 1, CameraX < 2);
		Host.Run(2);
		Assert.True(Near(CameraX, 12));
		// LeftPosition trails the target by 2: a target at (20, 1) gives a camera at (18, 1), with
		// y matched directly.
		Camera2D.LeftPosition();
		target.position = new Vector3(20, 1);
		Host.Run(2);
		Assert.Equal(new Vector3(18, 1), Camera2D.transform.position);
		// A camera bounds box 10 wide at x 0 caps camera x at its edge, 5; once the box is
		// deactivated, the camera returns to 18.
		var bounds = NewComponent<BoxCollider2D>(GameObjectNames.CAMERA_BOUNDS);
		bounds.size = new Vector2(10, 10);
		Host.Frame();
		Assert.Equal(5, CameraX);
		bounds.gameObject.SetActive(false);
		Host.Run(2);
		Assert.True(Near(CameraX, 18));
	}
}
