using UnityEngine;
using Xunit;

public class ScenesTest
{
	static GameObject G(string n = "o", float x = 0) => Scene.Go(n, null, x);
	static Transform T(float x = 0) => G("o", x).transform;
	static T On<T>(string n = "o") where T : Component => new GameObject(n).Add<T>();
	static Animator A() => G().Add<Animator>();
	static SmoothCamera2D Cam => SingletonBehaviour<SmoothCamera2D>.Instance;
	static float X => Cam.transform.position.x;
	static float V => MoosemanMarker.Instance.Rigidbody.velocity.x;
	static bool P(GameObject g) => g.GetComponent<ParticleSystem>().isPlaying;
	static bool N(float a, float b, float e = .01f) => Mathf.Abs(a - b) < e;
	static void Ok(params bool[] b) => Assert.DoesNotContain(false, b);
	static void Kill() => SingletonBehaviour<MoosemanDeath>.Instance.Kill("");
	[Fact] public void VoipelChase()
	{
		Scene.New(0);
		var g = G();
		var (h, a) = (g.Add<VoipelChaseAnimationHelper>(), g.Add<Animator>());
		var pi = h.pi = g.Add<GameObjectPositionInterpolation>();
		pi.enabled = false;
		(pi.start, pi.end, h.cameraTarget, h.lighting, h.chaseAudio) = (T(), T(10), T(), new[] { A() }, g.Add<AudioSource>());
		var ps = new[] { h.particles = G(), h.smallParticles = G(), h.rainParticles = G() };
		foreach (var p in ps) p.Add<ParticleSystem>().Play();
		g.SetActive(true);
		Scene.Trigger<VoipelChaseEnd>(20).vcah = h;
		SingletonBehaviour<MoosemanKarsController>.Instance.StartDeafaultSpeed();
		Input.SetAxis("Horizontal", 1); Host.Frame();
		h.StartEmerge(); h.Flash(0); Host.Frame();
		Ok(Cam.target == h.cameraTarget, V == 0, h.lighting[0].GetBool("Flash"), X != 0);
		h.StartChase(); Host.Run(.5f);
		var t = g.transform;
		Ok(h.chaseAudio.isPlaying, ps[0].activeSelf, !P(ps[1]), V == 8, N(X, 0, .05f), N(t.position.x, 5));
		Kill(); Host.Frame(); Ok(N(t.position.x, .2f));
		Scene.Walk(20); Host.Frame();
		Ok(!h.chaseAudio.isPlaying, !P(ps[0]), P(ps[1]), !P(ps[2]), !pi.enabled, V == 0, a.GetBool("StopChase"));
		h.ChaseEnding(); Host.Frame();
		Ok(V == 8, Cam.target == Scene.Hero.transform);
	}
	[Fact] public void VoipelClouds()
	{
		Scene.New();
		var s = Scene.Trigger<VoipelCloudSpawner>(0);
		var sp = s.spawnPoint = Scene.Go("sp", s.gameObject).transform;
		(s.hintPrefab, s.cloudPrefab, s.scaleCoeff, s.speed, s.xOffset, s.hintDuration, s.cloudDuration) = (new GameObject("h"), new GameObject("c"), 2, 2, 3, 1, 3);
		Transform F(string n) => sp.Find(n);
		void In() { Scene.Walk(-10); Scene.Walk(0); }
		Cam.transform.position = new Vector3(6, 0);
		In(); Host.Run(.9f); Ok(F("h").position.x == 6);
		Host.Run(.1f);
		var c = F("c");
		Ok(F("h") == null, c.localScale == Vector3.one * 2, N(c.position.x, 8.96f));
		Host.Run(3); In();
		Ok(F("c") == null, F("h") == null);
		Kill(); In(); Ok(F("h") != null);
		Kill(); Host.Frame(); Ok(F("h") == null);
		In(); Host.Run(1); Ok(F("c") != null);
		Kill(); Host.Frame(); Ok(F("c") == null);
	}
	[Fact] public void VoipelCollection()
	{
		Scene.New();
		var c = On<VoipelCollection>();
		var r = c.collectedColor = new Color(1, 0, 0);
		var s = c.collectibles = new[] { G().Add<SpriteRenderer>(), G().Add<SpriteRenderer>() };
		var t = c.regularAnimationTrigger = new GameObject();
		(c.voipelAnimator, c.dialogueStarter, c.finishCollectible) = (A(), G(), G());
		for (int i = 0; i < 2; i++) { var v = Scene.Trigger<VoipelCollectible>(5 * i); (v.id, v.collection) = (i, c); }
		Scene.Walk(0); Ok(s[0].color.Equals(r), t.activeSelf);
		Scene.Walk(5); Ok(s[1].color.Equals(r), !t.activeSelf, c.dialogueStarter.activeSelf);
		c.DialogueFinish(); Host.Frame();
		Ok(V == 3, c.voipelAnimator.GetBool("DialogueFinish"), !c.dialogueStarter.activeSelf, c.finishCollectible.activeSelf);
	}
	[Fact] public void VorsaScenes()
	{
		Scene.New();
		var v = On<Vorsa>().gameObject.Add<Animator>();
		var e = Scene.Trigger<VorsaEmerge>(0);
		(e.vorsaAnimator, e.duration, e.grasses, e.animalObjs, e.cameraBounds) = (v, 2, new[] { A() }, new[] { A() }, On<BoxCollider2D>(GameObjectNames.CAMERA_BOUNDS).gameObject);
		Scene.Trigger<VorsaKillTrigger>(5);
		var H = Scene.Hero.GetComponent<Animator>();
		Cam.target = T(9);
		bool W(string t) => H.GetBool(t) && e.grasses[0].GetBool(t) && e.animalObjs[0].GetBool(t);
		Scene.Walk(0); Host.Run(1.9f);
		Ok(v.GetBool("Emerge"), W("ToWind"), !H.GetBool("FromWind"), X == .5f);
		Host.Run(.1f); Ok(W("FromWind"), !e.cameraBounds.activeSelf);
		Host.Run(1); Ok(N(X, 9, .1f));
		Scene.Walk(5); Ok(v.GetBool("Kill"));
		var l = On<VorsaLanding>();
		var g = (l.grasses = new[] { A() })[0];
		l.StartWind(); Ok(g.GetBool("ToWind"), !g.GetBool("FromWind"));
		l.StopWind(); Ok(g.GetBool("FromWind"));
		var u = On<VorsaEmergeAnimationUtil>();
		var r = u.sprite = G().Add<SpriteRenderer>();
		u.orderNum = 2.7f; u.SetOrder(); Ok(r.sortingOrder == 2);
		u.orderNum = -1.5f; u.SetOrder(); Ok(r.sortingOrder == -1);
	}
	[Fact] public void PeraTree()
	{
		Scene.New();
		var s = Scene.Trigger<PeraTreeShot>(0);
		var t = s.treeAnimator = A();
		On<BoxCollider2D>("ArrowTrigger"); Host.Frame();
		Ok(t.GetBool("Fall"), !s.GetComponent<BoxCollider2D>().enabled);
		t.ResetTrigger("Fall");
		On<BoxCollider2D>("ArrowTrigger"); Host.Frame(); Ok(!t.GetBool("Fall"));
		var f = On<PeraTreeFall>();
		(f.particles, f.fallSound, f.dust, f.boxCollider) = (new[] { G().Add<ParticleSystem>() }, G().Add<AudioSource>(), new[] { A(), A() }, G().Add<BoxCollider2D>());
		f.StartFall(); Ok(f.particles[0].isPlaying, f.fallSound.isPlaying);
		f.EndFall(); Ok(f.dust.All(d => d.GetBool("Dust")), f.boxCollider.gameObject.activeSelf);
	}
	[Fact] public void KarsRitual()
	{
		Scene.New();
		var r = On<KarsRitual>();
		(r.karsAnimator, r.cameraSize) = (A(), 8);
		var c = Camera.main;
		r.StartRitual(); Host.Frame(); Ok(r.karsAnimator.GetBool("Land"), c.orthographicSize == 8);
		c.orthographicSize = 3; Host.Frame(); Ok(c.orthographicSize == 8);
		r.StopRitual(); c.orthographicSize = 3; Host.Frame(); Ok(c.orthographicSize == 3);
	}
	[Fact] public void GrassWind()
	{
		Scene.New();
		var a = On<Animator>();
		a.gameObject.Add<GrassWindRandomizer>().animationName = "W";
		float T() => a.GetCurrentAnimatorStateInfo(0).normalizedTime;
		a.Play("W"); Host.Frame();
		var t = T(); Host.Run(.1f);
		Ok(a.GetCurrentAnimatorStateInfo(0).IsName("W"), t > 0, t <= 1, T() == t);
		a.Play("I"); Host.Frame(); a.Play("W"); Host.Frame();
		Ok(T() > 0, T() <= 1, T() != t);
	}
	[Fact] public void PositionValue()
	{
		Scene.New();
		var p = Scene.Trigger<PositionValueNormalizer>(4, 4);
		float At(float x) { Scene.Walk(x); return p.value; }
		Assert.Equal((.25f, 1f, 1f), (At(3), At(6.2f), At(10)));
		p.invert = true;
		Assert.Equal((.75f, 1f, 1f), (At(3), At(1.8f), At(10)));
	}
	[Fact] public void FollowMouse()
	{
		Scene.New();
		var b = On<FollowMousePhysics>().gameObject.Add<Rigidbody2D>();
		Input.mousePosition = new Vector3(1068, 540);
		Host.Frame(); Ok(N(b.velocity.x, .09f, 1e-4f));
		Host.Frame(); Ok(N(b.velocity.x, .18038f, 1e-4f));
	}
	[Fact] public void SmoothCamera()
	{
		Scene.New();
		var t = Cam.target = T(10);
		Cam.RightPosition(); Host.Frame(); Ok(X > 1, X < 2);
		Host.Run(2); Ok(N(X, 12));
		Cam.LeftPosition(); t.position = new Vector3(20, 1); Host.Run(2);
		Assert.Equal(new Vector3(18, 1), Cam.transform.position);
		var b = On<BoxCollider2D>(GameObjectNames.CAMERA_BOUNDS);
		b.size = new Vector2(10, 10); Host.Frame(); Ok(X == 5);
		b.gameObject.SetActive(false); Host.Run(2); Ok(N(X, 18));
	}
}
