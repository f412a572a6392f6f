/*
 * Tests enemies and hazards by wiring them in code, then moving the hero or advancing time with
 * Host.Run. Covered are kill spawns and death hints, the roaming zombie's state machine, the
 * wolf's walk, spline leap and shot, the bear and mite spirit triggers, and the walker spirit's
 * flight. NewSceneCountingDeaths makes the deaths field count each death that MoosemanDeath
 * reports. That lets a test tell a real kill from one that immunity or a wait after a reset holds
 * back. Positions are compared in world space, and animator triggers and states are read through
 * Triggered and AnimationIs.
 */
using UnityEngine;
using Xunit;
using static Scene;

public class EnemiesTest
{
	/// <summary>
	/// xUnit creates a new instance of the class for each test, so the count starts at zero every
	/// time.
	/// </summary>
	int deaths;

	static bool Triggered(Component component, string trigger) => component.GetComponent<Animator>().GetBool(trigger);

	static float PositionX(Component component) => component.transform.position.x;

	static bool IsAt(Component component, float positionX, float positionY = 0) => component.transform.position == new Vector3(positionX, positionY, 0);

	static void PushStick(float horizontal) => Input.SetAxis("Horizontal", horizontal);

	void NewSceneCountingDeaths()
	{
		Scene.New();
		MoosemanDeath.Instance.SubscribeAction(() => deaths++);
	}

	[Fact]
	public void KillSpawnHintsAndImmunity()
	{
		NewSceneCountingDeaths();
		// Scene.New gives DeathEffect no Text, so one is added here for the hint.
		var hint = DeathEffect.Instance.hint = DeathEffect.Instance.gameObject.Add<UnityEngine.UI.Text>();
		var firstKill = Trigger<ZombieKillSpawn>(0);
		var secondKill = Trigger<ZombieKillSpawn>(5);
		// Only the second spawn has hint settings: after the first death the hint is still empty,
		// and after the second death, with hintKillCount 2, it reads Hint.
		secondKill.hintKillCount = 2;
		secondKill.hintText = "Hint";
		Walk(0);
		Assert.True(Triggered(DeathEffect.Instance, "Play") && DeathEffect.Instance.audioSource.isPlaying);
		Assert.Equal(1, deaths);
		Assert.Equal("", hint.text);
		Walk(5);
		Assert.Equal("Hint", hint.text);
		MoosemanDeath.Instance.immuneToDeath = true;
		// The first spawn is re-armed with ResetTrigger, so with immunity on, neither it nor a
		// direct Kill raises the count above 2.
		firstKill.ResetTrigger();
		Walk(0);
		MoosemanDeath.Instance.Kill("");
		Assert.Equal(2, deaths);
	}

	[Fact]
	public void ZombieRoamsTurnsChasesAndKills()
	{
		NewSceneCountingDeaths();
		// A roaming area from x -5 to 5, which is also the start position.
		var area = Trigger<ZombieRoamingArea>(0, 10);
		area.startPosition = area.transform;
		var parent = Create("Parent");
		var zombieObject = Create("Zombie", parent);
		var killObject = Create("Kill", zombieObject);
		var parentAnimator = parent.Add<AnimationStartTimeConfig>().animator = parent.Add<Animator>();
		zombieObject.Add<Rigidbody2D>();
		zombieObject.Add<Animator>();
		zombieObject.Add<ZombieStateMachine>();
		var zombie = zombieObject.Add<ZombieWalk>();
		zombie.speed = 2;
		// The kill child starts inactive; the chase activates it only after killDelay.
		killObject.SetActive(false);
		killObject.Add<BoxCollider2D>();
		var killSpawn = killObject.Add<ZombieKillSpawn>();
		var roaming = zombieObject.Add<ZombieRoamingState>();
		var chase = zombieObject.Add<ZombieChasePlayerState>();
		var turnAround = zombieObject.Add<ZombieTurnAroundState>();
		chase.enabled = false;
		turnAround.enabled = false;
		zombieObject.Add<ZombieReturnState>().enabled = false;
		roaming.minRoamingTime = 1;
		chase.minChaseTime = 1;
		chase.chaseDistance = 6;
		chase.killDelay = .5f;
		roaming.zombieRoamingArea = area;
		chase.zombieRoamingArea = area;
		turnAround.zombieRoamingArea = area;
		killSpawn.zombieRoamingArea = area;
		chase.killSpawn = killSpawn;
		zombieObject.Add<Zombie>().killSpawn = killSpawn;
		chase.killSound = zombieObject.Add<AudioSource>();
		parent.SetActive(true);
		var camera = SmoothCamera2D.Instance;
		camera.target = Hero.transform;
		zombie.SetRegularSpeed();
		// At speed 2 from x 0, the zombie reaches one edge of the area, 5 away, after 2.5 s, so by
		// 2.6 s it has stopped to turn.
		Host.Run(2.6f);
		Assert.True(turnAround.enabled && Triggered(zombie, "Turn") && zombie.currentSpeed == 0);
		turnAround.TurnStateTurnAround();
		turnAround.TurnStateToRoaming();
		zombie.SetRegularSpeed();
		Host.Run(1);
		Assert.True(roaming.enabled && PositionX(zombie) < 4);
		// A slight stick push with the hero at -3, within chaseDistance 6 of the zombie, starts
		// the chase. The kill child appears only once .6 s exceeds killDelay .5.
		PushStick(.1f);
		Walk(-3);
		Assert.True(chase.killSound.isPlaying && AnimationIs(zombie, "ChasePlayerTransition") && !killObject.activeSelf);
		PushStick(0);
		Host.Run(.6f);
		Assert.True(killObject.activeSelf && PositionX(camera) < -4.5f);
		// The parent plays Walking so the test can see a death reset it; frames then run until a
		// death, up to 99 of them.
		parentAnimator.Play("Walking");
		for (int i = 0; i < 99 && deaths == 0; i++)
		{
			Host.Frame();
		}
		// The death sends the zombie back to its start at x 0.
		Assert.True(deaths == 1 && IsAt(zombie, 0) && !AnimationIs(parentAnimator, "Walking"));
		zombie.SetZeroSpeed();
		// Half a second after the reset, standing at -.5 next to the kill child at x 0 does not
		// kill; after another half second it does.
		Host.Run(.5f);
		Walk(-.5f);
		Walk(-3);
		Assert.Equal(1, deaths);
		Host.Run(.5f);
		Walk(-.5f);
		Assert.Equal(2, deaths);
	}

	[Fact]
	public void WolfWalksLeapsAndIsShot()
	{
		NewSceneCountingDeaths();
		// The wolf and its spline start at x 3 inside an area from -5 to 5. The attack trigger is
		// at -1, while the walk trigger at 20 and the kill spawns at 30 and 40 are out of reach.
		var wolfObject = Create("Wolf", null, 3);
		var animator = wolfObject.Add<Animator>();
		wolfObject.Add<Rigidbody2D>();
		var wolf = wolfObject.Add<WolfWalk>();
		var attack = wolfObject.Add<WolfSplineAttack>();
		attack.spline = Create("Spline", wolfObject, 3).Add<BezierSpline>();
		var spline = attack.spline.transform;
		attack.duration = .8f;
		attack.animator = animator;
		attack.collided = true;
		wolf.animator = animator;
		wolf.startWalking = true;
		wolf.spline = spline;
		wolf.splineAttack = attack;
		wolf.speed = 4;
		wolf.zombieRoamingArea = Trigger<ZombieRoamingArea>(0, 10);
		wolf.startPosition = wolf.zombieRoamingArea.transform;
		wolf.attackTrigger = Trigger<WolfAttackTrigger>(-1);
		wolf.attackTrigger.splineAttack = attack;
		wolf.walkTrigger = Trigger<WolfWalkTrigger>(20);
		var shot = Create("Shot", wolfObject, 3).Add<WolfShot>();
		shot.gameObject.Add<BoxCollider2D>();
		shot.animator = animator;
		shot.wolfWalk = wolf;
		shot.walkTrigger = wolf.walkTrigger;
		shot.jumpTrigger = wolf.attackTrigger;
		shot.deathTrigger = Trigger<KillSpawn>(30);
		shot.missedTrigger = Trigger<KillSpawn>(40);
		wolfObject.SetActive(true);
		Host.Frame();
		Assert.True(wolf.FacingLeft());
		Host.Run(2.1f);
		// Placed beyond the area's left edge at -6, the wolf turns to face right, so facing
		// becomes 1.
		wolfObject.transform.position = new Vector3(-6, 0, 0);
		Host.Frame();
		Assert.Equal(1, wolf.facing);
		// At the attack trigger the wolf leaps for duration .8. The spline keeps its world
		// position during the leap, and the wolf lands near x -1.
		Walk(-1);
		var splineStart = spline.position;
		Host.Run(.8f);
		Assert.Equal(splineStart, spline.position);
		Assert.Equal(-1, PositionX(wolf), .1f);
		// A death returns the wolf to the area's x 0 and places the spline back under it at local
		// zero. The wolf faces left again at speed 4.
		MoosemanDeath.Instance.Kill("");
		Assert.Equal((0f, wolfObject.transform, Vector3.zero), (PositionX(wolf), spline.parent, spline.localPosition));
		Assert.True(wolf.FacingLeft() && wolf.currentSpeed == 4);
		var arrow = Create("Arrow");
		// The shot reacts to an ArrowTrigger collider at the wolf's x, placed under an Arrow root.
		Create("ArrowTrigger", Create("Head", arrow), PositionX(wolf)).Add<BoxCollider2D>();
		arrow.SetActive(true);
		Host.Frame();
		// These null checks pass for destroyed objects, so after one frame the shot, the arrow and
		// all four triggers are gone.
		Assert.True(Triggered(wolf, "Dead") && wolf.currentSpeed == 0 && shot == null && arrow == null);
		Assert.True(wolf.walkTrigger == null && wolf.attackTrigger == null && shot.deathTrigger == null && shot.missedTrigger == null);
	}

	[Fact]
	public void BearLeapsAndMiteSpiritSleeps()
	{
		Scene.New();
		// The sleeping bear needs no components; the awake trigger only swaps it out for the
		// walking bear.
		var sleepingBear = Create("Bear");
		sleepingBear.SetActive(true);
		var walkingBear = Create("WalkingBear");
		var bearScripts = walkingBear.Add<BearWalkAnimationScripts>();
		walkingBear.Add<Animator>();
		var awake = Trigger<BearAwakeTrigger>(0);
		awake.bear = sleepingBear;
		awake.walkBear = walkingBear;
		Trigger<BearDeathTrigger>(5).bear = bearScripts;
		var mite = Trigger<MiteSpirit>(10);
		mite.gameObject.Add<Animator>();
		Walk(0);
		Assert.True(!sleepingBear.activeSelf && walkingBear.activeSelf);
		Walk(5);
		Assert.True(Triggered(bearScripts, "Leap"));
		// Leaving the mite's one-wide trigger at x 10 for x 15 sends it back to sleep.
		Walk(10);
		Assert.True(AnimationIs(mite, "Awake"));
		Walk(15);
		Assert.True(AnimationIs(mite, "ToSleep"));
	}

	[Fact]
	public void WalkerSpiritFliesFollowsAndDies()
	{
		// The hero is at x 8 and the spirit at 2. With flyTime 1 and yOffset 1, the flight ends at
		// (8, -1), one unit below the hero.
		Scene.New(8);
		var spiritObject = Create("WalkerSpirit", null, 2);
		var animator = spiritObject.Add<Animator>();
		var spirit = spiritObject.Add<WalkerSpirit>();
		spirit.flyTime = 1;
		spirit.yOffset = 1;
		spirit.snapSound = spiritObject.Add<AudioSource>();
		spirit.deathSound = spiritObject.Add<AudioSource>();
		var hero = Hero.transform;
		spiritObject.SetActive(true);
		Host.Frame();
		spirit.FlyTo(hero);
		Host.Run(.5f);
		// Halfway through flyTime: x is 2 + (8 - 2) × .5 = 5 and y is -1 × .5 = -.5, so the flight
		// is a straight line.
		Assert.True(IsAt(spirit, 5, -.5f));
		Host.Run(.5f);
		Assert.True(IsAt(spirit, 8, -1) && AnimationIs(spirit, "Idle") && spirit.snapSound.isPlaying);
		spirit.snapSound.Stop();
		animator.Play("Snapped");
		// In Snapped, the spirit follows the hero to x 9 without snapping again.
		Walk(9);
		Assert.True(IsAt(spirit, 9, -1) && AnimationIs(spirit, "Snapped") && !spirit.snapSound.isPlaying);
		spirit.FlyBack();
		Host.Run(1);
		Assert.True(IsAt(spirit, 2) && AnimationIs(spirit, "Idle"));
		spirit.FlyTo(hero);
		// Killed right after FlyTo, the spirit stays at x 2.
		spirit.Kill();
		Host.Run(.5f);
		Assert.True(IsAt(spirit, 2) && AnimationIs(spirit, "Destroy") && spirit.deathSound.isPlaying);
		// Destroy takes effect on the next frame, after which the spirit compares equal to null.
		spirit.Destroy();
		Host.Frame();
		Assert.True(spirit == null);
	}
}
