using UnityEngine;
using Xunit;

public class EnemiesTest
{
	static int n; static ZombieWalk w; static ZombieRoamingState r; static ZombieChasePlayerState c; static ZombieTurnAroundState u; static Animator pa;
	static DeathEffect Fx => SingletonBehaviour<DeathEffect>.Instance;
	static MoosemanDeath Md => SingletonBehaviour<MoosemanDeath>.Instance;
	static bool Is(Component c, string s) => c.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName(s);
	static bool Trig(Component c, string s) => c.GetComponent<Animator>().GetBool(s);
	static float X(Component c) => c.transform.position.x;
	static bool At(Component c, float x, float y = 0) => c.transform.position == new Vector3(x, y, 0);
	static void Axis(float v) => Input.SetAxis("Horizontal", v);
	static void New() { Scene.New(); n = 0; Md.SubscribeAction(() => n++); }

	[Fact]
	public void KillSpawnKillsHero()
	{
		New(); Scene.Trigger<KillSpawn>(0); Scene.Walk(0);
		Assert.Equal((true, true, 1), (Trig(Fx, "Play"), Fx.audioSource.isPlaying, n));
	}

	[Fact]
	public void KillCountHintAndImmunity()
	{
		New();
		var t = Fx.hint = Fx.gameObject.Add<UnityEngine.UI.Text>();
		var a = Scene.Trigger<ZombieKillSpawn>(0); var b = Scene.Trigger<ZombieKillSpawn>(5);
		b.hintKillCount = 2; b.hintText = "h";
		Scene.Walk(0); Assert.Equal("", t.text);
		Scene.Walk(5); Assert.Equal("h", t.text);
		Md.immuneToDeath = true; a.ResetTrigger(); Scene.Walk(0); Assert.Equal(2, n);
	}

	static void Zombie()
	{
		New();
		var a = Scene.Trigger<ZombieRoamingArea>(0, 10); a.startPosition = a.transform;
		var p = Scene.Go("P"); var z = Scene.Go("Z", p); var k = Scene.Go("K", z);
		p.Add<AnimationStartTimeConfig>().animator = pa = p.Add<Animator>();
		z.Add<Rigidbody2D>(); z.Add<Animator>(); z.Add<ZombieStateMachine>();
		w = z.Add<ZombieWalk>(); w.speed = 2;
		k.SetActive(false); k.Add<BoxCollider2D>();
		var s = k.Add<ZombieKillSpawn>();
		r = z.Add<ZombieRoamingState>(); c = z.Add<ZombieChasePlayerState>(); u = z.Add<ZombieTurnAroundState>();
		c.enabled = u.enabled = z.Add<ZombieReturnState>().enabled = false;
		r.minRoamingTime = c.minChaseTime = 1; c.chaseDistance = 6; c.killDelay = .5f;
		r.zombieRoamingArea = c.zombieRoamingArea = u.zombieRoamingArea = s.zombieRoamingArea = a;
		c.killSpawn = z.Add<Zombie>().killSpawn = s; c.killSound = z.Add<AudioSource>();
		p.SetActive(true);
	}

	[Fact]
	public void ZombieRoamsTurnsChasesAndKills()
	{
		Zombie();
		var k = c.killSpawn.gameObject; var m = SingletonBehaviour<SmoothCamera2D>.Instance;
		m.target = Scene.Hero.transform; w.SetRegularSpeed(); Host.Run(2.6f);
		Assert.True(u.enabled && Trig(w, "Turn") && w.currentSpeed == 0);
		u.TurnStateTurnAround(); u.TurnStateToRoaming(); w.SetRegularSpeed(); Host.Run(1);
		Assert.True(r.enabled && X(w) < 4);
		Axis(.1f); Scene.Walk(-3);
		Assert.True(c.killSound.isPlaying && Is(w, "ChasePlayerTransition") && !k.activeSelf);
		Axis(0); Host.Run(.6f);
		Assert.True(k.activeSelf && X(m) < -4.5f);
		pa.Play("X");
		for (int i = 0; i < 99 && n == 0; i++) Host.Frame();
		Assert.True(n == 1 && At(w, 0) && !Is(pa, "X"));
		w.SetZeroSpeed(); Host.Run(.5f); Scene.Walk(-.5f); Scene.Walk(-3); Assert.Equal(1, n);
		Host.Run(.5f); Scene.Walk(-.5f); Assert.Equal(2, n);
	}

	[Fact]
	public void ZombieSightAndGivingUp()
	{
		Zombie();
		Axis(.1f); Scene.Walk(3); Host.Run(.9f); Axis(0); Host.Run(.2f);
		Axis(.1f); Scene.Walk(-3); Scene.Walk(7); Assert.False(c.killSound.isPlaying);
		Scene.Walk(3); Scene.Walk(-3); Assert.True(c.enabled && w.FacingLeft());
		Scene.Walk(8); Host.Run(.9f); Assert.True(c.enabled);
		Host.Run(.2f); Assert.True(r.enabled);
		Scene.Walk(3); Host.Run(2.1f); Scene.Walk(-3); Assert.True(r.enabled);
		w.forceChase = true; Scene.Walk(3); Scene.Walk(9); Host.Run(1.2f); Assert.True(c.enabled);
		Md.immuneToDeath = true; Host.Frame(); Assert.True(r.enabled);
	}

	[Fact]
	public void WolfWalksLeapsAndIsShot()
	{
		New();
		var g = Scene.Go("W", null, 3); var an = g.Add<Animator>(); g.Add<Rigidbody2D>();
		var w = g.Add<WolfWalk>(); var s = g.Add<WolfSplineAttack>();
		var sp = (s.spline = Scene.Go("S", g, 3).Add<BezierSpline>()).transform;
		s.duration = .8f; s.animator = w.animator = an; s.collided = w.startWalking = true;
		w.spline = sp; w.splineAttack = s; w.speed = 4;
		w.startPosition = (w.zombieRoamingArea = Scene.Trigger<ZombieRoamingArea>(0, 10)).transform;
		(w.attackTrigger = Scene.Trigger<WolfAttackTrigger>(-1)).splineAttack = s;
		var h = Scene.Go("S", g, 3).Add<WolfShot>(); h.gameObject.Add<BoxCollider2D>();
		h.animator = an; h.wolfWalk = w; h.walkTrigger = w.walkTrigger = Scene.Trigger<WolfWalkTrigger>(20); h.jumpTrigger = w.attackTrigger;
		h.deathTrigger = Scene.Trigger<KillSpawn>(30); h.missedTrigger = Scene.Trigger<KillSpawn>(40);
		g.SetActive(true); Host.Frame();
		Assert.True(w.FacingLeft());
		Host.Run(2.1f); g.transform.position = new Vector3(-6, 0, 0); Host.Frame(); Assert.Equal(1, w.facing);
		Scene.Walk(-1); var p = sp.position; Host.Run(.8f);
		Assert.True(p == sp.position && Mathf.Abs(X(w) + 1) < .1f);
		Md.Kill("");
		Assert.Equal((0f, g.transform, Vector3.zero, true, 4f), (X(w), sp.parent, sp.localPosition, w.FacingLeft(), w.currentSpeed));
		var a = Scene.Go("A");
		Scene.Go("ArrowTrigger", Scene.Go("B", a), X(w)).Add<BoxCollider2D>();
		a.SetActive(true); Host.Frame();
		Assert.True(Trig(w, "Dead") && w.currentSpeed == 0 && h == null && w.walkTrigger == null && w.attackTrigger == null && h.deathTrigger == null && h.missedTrigger == null && a == null);
	}

	[Fact]
	public void BearWakesAndLeaps()
	{
		Scene.New();
		var b = Scene.Go("B"); var v = Scene.Go("W"); b.SetActive(true); var s = v.Add<BearWalkAnimationScripts>(); v.Add<Animator>();
		var t = Scene.Trigger<BearAwakeTrigger>(0); t.bear = b; t.walkBear = v;
		Scene.Trigger<BearDeathTrigger>(5).bear = s;
		Scene.Walk(0); Assert.True(!b.activeSelf && v.activeSelf);
		Scene.Walk(5); Assert.True(Trig(s, "Leap"));
	}

	[Fact]
	public void WalkerSpiritFlies()
	{
		Scene.New(8);
		var g = Scene.Go("W", null, 2); var a = g.Add<Animator>(); var s = g.Add<WalkerSpirit>();
		s.flyTime = s.yOffset = 1; s.snapSound = g.Add<AudioSource>(); s.deathSound = g.Add<AudioSource>();
		var t = Scene.Hero.transform; g.SetActive(true);
		Host.Frame(); s.FlyTo(t); Host.Run(.5f); Assert.True(At(s, 5, -.5f));
		Host.Run(.5f); Assert.True(At(s, 8, -1) && Is(s, "Idle") && s.snapSound.isPlaying);
		s.snapSound.Stop(); a.Play("X"); Scene.Walk(9); Assert.True(At(s, 9, -1) && Is(s, "X") && !s.snapSound.isPlaying);
		s.FlyBack(); Host.Run(1); Assert.True(At(s, 2) && Is(s, "Idle"));
		s.FlyTo(t); s.Kill(); Host.Run(.5f); Assert.True(At(s, 2) && Is(s, "Destroy") && s.deathSound.isPlaying);
		s.Destroy(); Host.Frame(); Assert.True(s == null);
	}

	[Fact]
	public void MiteSpiritWakes()
	{
		Scene.New();
		var m = Scene.Trigger<MiteSpirit>(0); m.gameObject.Add<Animator>();
		Scene.Walk(0); Assert.True(Is(m, "Awake"));
		Scene.Walk(5); Assert.True(Is(m, "ToSleep"));
	}
}
