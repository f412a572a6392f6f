/*
 * Tests how entering and leaving the spirit world fades incarnations and crossfades music. Spirits
 * fade in by sprite alpha or audio volume, while human objects fade out. A clamped object stays
 * within its minVal and maxVal, and its plasma effect's _Alpha follows it. The music test checks
 * that the explore and spirit tracks swap volumes without leaving the 0 to 0.7 range.
 */
using UnityEngine;
using Xunit;
using static Scene;
using static System.Math;

public class SpiritWorldTest
{
	static T NewIncarnation<T>(bool plasma = false) where T : Incarnation
	{
		var gameObject = Create(typeof(T).Name);
		gameObject.Add<SpriteRenderer>();
		gameObject.Add<AudioSource>();
		if (plasma)
		{
			gameObject.Add<EasySprite_PlasmaRainbow>();
		}
		var incarnation = gameObject.Add<T>();
		// At 2 per second a full fade takes 0.5 s, and 0.24 s moves it 0.48.
		incarnation.alphaSpeed = 2;
		// Activation comes last, so every component and alphaSpeed are in place when the object
		// turns on.
		gameObject.SetActive(true);
		return incarnation;
	}

	/// <summary>
	/// Rounding to two places lets float fades match exact literals.
	/// </summary>
	static double Alpha(Component component) => Round(component.GetComponent<SpriteRenderer>().color.a, 2);

	static double Volume(AudioSpirit audioSpirit) => Round(audioSpirit.audioSource.volume, 2);

	[Fact]
	public void SpiritWorldFadesSpiritsAndHumanObjects()
	{
		Scene.New();
		var audioSpirit = NewIncarnation<AudioSpirit>();
		var bearSpirit = NewIncarnation<BearHackSpirit>();
		var humanObject = NewIncarnation<CollectibleHumanObject>();
		var clampedObject = NewIncarnation<CollectibleHumanObject>(true);
		clampedObject.clamp = true;
		clampedObject.minVal = .3f;
		clampedObject.maxVal = 1;
		var plasma = clampedObject.GetComponent<EasySprite_PlasmaRainbow>();
		// The order is audio volume, bear alpha, human alpha, clamped alpha, plasma alpha.
		double[] Fades() => [Volume(audioSpirit), Alpha(bearSpirit), Alpha(humanObject), Alpha(clampedObject), Round(plasma._Alpha, 2)];
		Assert.Equal(0, Alpha(bearSpirit));
		Host.Run(.5f);
		Assert.Equal([0, 0, 1, 1, 1.0], Fades());
		MoosemanSpiritWorld.Instance.EnterSpiritWorld();
		Host.Run(.24f);
		// Spirits are at 2 × 0.24 = 0.48 and humans at 1 − 0.48 = 0.52, which is still above the
		// clamp.
		Assert.Equal([.48, .48, .52, .52, .52], Fades());
		Host.Run(.26f);
		// The clamped object stops at minVal 0.3 rather than 0, and the plasma alpha stays with
		// it.
		Assert.Equal([1, 1, 0, .3, .3], Fades());
		MoosemanSpiritWorld.Instance.ExitSpiritWorld();
		Host.Run(.5f);
		Assert.Equal([0, 0, 1, 1, 1.0], Fades());
	}

	[Fact]
	public void MusicCrossfadesWithinItsVolume()
	{
		Scene.New();
		var musicObject = Create("Music");
		var music = musicObject.Add<AudioSpiritWorld>();
		var exploreMusic = music.exploreMusic = musicObject.Add<AudioSource>();
		var spiritMusic = music.exploreSpiritMusic = musicObject.Add<AudioSource>();
		// Both sources start disabled so the final check can show that EnableMusic turns them on.
		exploreMusic.enabled = false;
		spiritMusic.enabled = false;
		// 0.7 is the volume ceiling that the crossfade must keep.
		exploreMusic.volume = .7f;
		spiritMusic.volume = 0;
		musicObject.SetActive(true);
		void RunFrames(int frames, double exploreVolume, double spiritVolume)
		{
			for (int i = 0; i < frames; i++)
			{
				Host.Frame();
				Assert.InRange(exploreMusic.volume, 0, .7f);
				Assert.InRange(spiritMusic.volume, 0, .7f);
			}
			Assert.Equal((exploreVolume, spiritVolume), (Round(exploreMusic.volume, 2), Round(spiritMusic.volume, 2)));
		}
		RunFrames(5, .7, 0);
		MoosemanSpiritWorld.Instance.EnterSpiritWorld();
		// After 170 frames the swap is nearly done at 0.02/0.68, and the next 5 frames finish it.
		RunFrames(170, .02, .68);
		RunFrames(5, 0, .7);
		MoosemanSpiritWorld.Instance.ExitSpiritWorld();
		RunFrames(170, .68, .02);
		RunFrames(5, .7, 0);
		music.EnableMusic();
		Assert.True(exploreMusic.enabled && spiritMusic.enabled);
	}
}
