/*
 * Plays through the Kars idol puzzle, the rotating puzzle and Simon Says, building each in code
 * and walking the hero onto its pieces. NewPiece gives each piece a collider, Animator and
 * AudioSource. The Kars and Simon Says builders keep their pieces in the idols and elements
 * fields, and the Kars solve animator also serves as the rotating puzzle's solve listener.
 * Progress is read from idol states, the Solved trigger and the Say triggers. Said clears the Say
 * triggers after reading them, so each expected string holds only what that step started.
 */
using UnityEngine;
using Xunit;
using static Scene;

public class PuzzlesTest
{
	KarsPuzzleElement[] idols = new KarsPuzzleElement[3];
	SimonSaysElement[] elements = new SimonSaysElement[3];
	Animator solveAnimator;

	/// <summary>
	/// Each piece is named after T and is active along with its parent.
	/// </summary>
	static T NewPiece<T>(GameObject parent, float positionX) where T : Component
	{
		var piece = Create(typeof(T).Name, parent, positionX);
		piece.Add<BoxCollider2D>();
		piece.Add<Animator>();
		piece.Add<AudioSource>();
		return piece.Add<T>();
	}

	// Idols 2, 0, 1 make the combination; they stand at x 3, 6 and 9, and showing starts.
	void NewKarsPuzzle()
	{
		Scene.New();
		var puzzle = Create("Kars");
		solveAnimator = puzzle.Add<Animator>();
		var manager = puzzle.Add<KarsPuzzleManager>();
		manager.correctCombination = [2, 0, 1];
		manager.animation = puzzle.Add<KarsPuzzleAnimation>();
		for (int i = 0; i < 3; i++)
		{
			idols[i] = NewPiece<KarsPuzzleElement>(puzzle, 3 * i + 3);
			idols[i].id = i;
		}
		puzzle.SetActive(true);
		Host.Frame();
		manager.ShowCorrectCombination();
	}

	/// <summary>
	/// Idol i stands at x 3i + 3. WalkOutAndBack makes an idol fire again when it is listed twice,
	/// as in TouchIdols(2, 2).
	/// </summary>
	void TouchIdols(params int[] idolIds)
	{
		foreach (var idolId in idolIds)
		{
			WalkOutAndBack(3 * idolId + 3);
		}
	}

	/// <summary>
	/// Lit takes precedence over Blink; anything else counts as Off.
	/// </summary>
	string IdolStates() => string.Join(" ", idols.Select(idol => idol.IsLit ? "Lit" : AnimationIs(idol, "Blink") ? "Blink" : "Off"));

	[Fact]
	public void KarsPuzzleShowsResetsAndSolves()
	{
		NewKarsPuzzle();
		// Ending the blinks in combination order, 2, 0, 1, finishes the showing and leaves the
		// idols in Blink.
		idols[2].BlinkEnd();
		idols[0].BlinkEnd();
		idols[1].BlinkEnd();
		// Touching 2, the first idol of the combination, lights it; touching it again changes
		// nothing.
		TouchIdols(2, 2);
		Assert.Equal("Blink Blink Lit", IdolStates());
		// Touching 1 when 0 was due turns everything off and replays the combination, starting
		// with 2.
		TouchIdols(1);
		Assert.Equal("Off Off Blink", IdolStates());
		// Touches made while the combination replays are ignored.
		TouchIdols(2);
		Assert.Equal("Off Off Blink", IdolStates());
		// Each BlinkEnd starts the next idol of the combination blinking, and idols that have
		// blinked stay in Blink.
		idols[2].BlinkEnd();
		Assert.Equal("Blink Off Blink", IdolStates());
		idols[0].BlinkEnd();
		Assert.Equal("Blink Blink Blink", IdolStates());
		idols[1].BlinkEnd();
		Assert.Equal("Blink Blink Blink", IdolStates());
		TouchIdols(2, 0, 1);
		Assert.Equal("Lit Lit Lit", IdolStates());
		Assert.True(solveAnimator.GetBool("Solved"));
		// A solved puzzle ignores further touches.
		TouchIdols(2);
		Assert.Equal("Lit Lit Lit", IdolStates());
	}

	[Fact]
	public void RotatingPuzzleSolvesOnce()
	{
		// The Kars puzzle provides the scene and the solve animator this puzzle reports to.
		NewKarsPuzzle();
		var puzzle = Create("Rotating");
		var manager = puzzle.Add<RotatingPuzzleManager>();
		var pieces = manager.pieces = new RotatingPuzzlePiece[2];
		manager.solveListener = solveAnimator.gameObject;
		float Angle(int piece) => Mathf.DeltaAngle(0, pieces[piece].transform.rotation.eulerAngles.z);
		for (int i = 0; i < 2; i++)
		{
			var piece = pieces[i] = NewPiece<RotatingPuzzlePiece>(puzzle, 20);
			piece.rotatingPart = piece.transform;
			// The pieces start at 20 and 329 degrees, which DeltaAngle reads as -31, and turn at
			// -50 and 100 degrees per second.
			piece.rotatingPart.rotation = Quaternion.Euler(0, 0, 20 + 309 * i);
			piece.velocity = 150 * i - 50;
			piece.rotatingSound = piece.GetComponent<AudioSource>();
		}
		puzzle.SetActive(true);
		var first = pieces[0];
		// Only the first .1 s of turning counts, giving 20 - 50 × .1 = 15; RotateEnd stops both
		// the turning and its sound.
		first.RotateStart();
		Host.Run(.1f);
		Assert.True(first.rotatingSound.isPlaying);
		first.RotateEnd();
		Host.Run(.1f);
		Assert.Equal(15, Angle(0), .01);
		Assert.False(first.rotatingSound.isPlaying);
		first.RotateStart();
		// After .28 s more, piece 0 is at 15 - 14 = 1 degree, and .3 s brings piece 1 to -31 + 30
		// = -1. Even so, Solved is set only one frame later.
		Host.Run(.28f);
		first.RotateEnd();
		pieces[1].RotateStart();
		Host.Run(.3f);
		Assert.False(solveAnimator.GetBool("Solved"));
		Host.Frame();
		Assert.True(solveAnimator.GetBool("Solved"));
		solveAnimator.ResetTrigger("Solved");
		// Once solved, RotateStart no longer turns piece 0, and the two pieces' angles add up to
		// less than .1 degree.
		first.RotateStart();
		Host.Run(1);
		Assert.False(solveAnimator.GetBool("Solved"));
		Assert.Equal(0, Mathf.Abs(Angle(0)) + Mathf.Abs(Angle(1)), .1);
	}

	// The elements that started saying since the last call, as their indexes.
	string Said()
	{
		var said = "";
		for (int i = 0; i < 3; i++)
		{
			if (elements[i].animator.GetBool("Say"))
			{
				said += i;
			}
			// Clearing every trigger after reading it means the next call sees only new Says.
			elements[i].animator.ResetTrigger("Say");
		}
		return said;
	}

	void WalkTo(float heroX, string said)
	{
		Walk(heroX);
		Assert.Equal(said, Said());
	}

	void EndAnimation(int element, string said)
	{
		elements[element].StopAnimation();
		Assert.Equal(said, Said());
	}

	// The pattern is 0, 1, 2, over elements at x 3, 6 and 9; solving tweens the returned target to x 5.
	Transform NewSimonSays(bool simple)
	{
		Scene.New();
		var puzzle = Create("Simon");
		puzzle.Add<BoxCollider2D>();
		// The tween starts at the puzzle's x 0, and its target object also carries a
		// SecretCollectible.
		var tween = Create("Tween").Add<SecretPositionTween>();
		var target = tween.target = tween.gameObject;
		tween.start = puzzle.transform;
		tween.end = Create("End", null, 5).transform;
		tween.secret = target.Add<SecretCollectible>();
		var manager = puzzle.Add<SimonSaysManager>();
		manager.simple = simple;
		manager.pattern = [0, 1, 2];
		manager.failSound = puzzle.Add<AudioSource>();
		manager.solveTarget = target;
		manager.elements = elements;
		for (int i = 0; i < 3; i++)
		{
			elements[i] = NewPiece<SimonSaysElement>(puzzle, 3 * i + 3);
			elements[i].manager = manager;
			elements[i].animator = elements[i].GetComponent<Animator>();
		}
		puzzle.SetActive(true);
		target.SetActive(true);
		Host.Frame();
		return target.transform;
	}

	[Fact]
	public void SimpleSimonSaysWithFireElement()
	{
		var target = NewSimonSays(true);
		// Element 1 is a fire element: it accepts the hero only while the ForceField child is
		// active.
		elements[1].fire = true;
		// Entering the puzzle's own collider at x 0 shows element 0.
		WalkTo(0, "0");
		EndAnimation(0, "");
		// Stepping onto element 2 out of turn plays the fail sound and shows element 0 again.
		WalkTo(9, "0");
		Assert.True(elements[0].manager.failSound.isPlaying);
		EndAnimation(0, "");
		// In simple mode, a correct touch shows the next element.
		WalkTo(3, "1");
		EndAnimation(1, "");
		// Without the force field, touching element 1 does nothing; after walking out and
		// returning with it on, the touch counts.
		WalkTo(6, "");
		Hero.transform.Find("ForceField").gameObject.SetActive(true);
		WalkTo(-10, "");
		WalkTo(6, "2");
		EndAnimation(2, "");
		WalkTo(9, "");
		Assert.True(SecretManager.Instance.foundSound.isPlaying);
		// The target moves from x 0 to 5 at one unit per second: 2.5 after 2.5 s, then 5, where it
		// stays.
		foreach (var targetX in new[] { 2.5, 5, 5 })
		{
			Host.Run(2.5f);
			Assert.Equal(targetX, target.position.x, .01);
		}
		// Once solved, the puzzle shows nothing when the hero re-enters it.
		WalkTo(0, "");
	}

	[Fact]
	public void FullSimonSaysGrowsRounds()
	{
		var target = NewSimonSays(false);
		// In full mode each correct touch makes the touched element say, and each round adds one
		// element until the third round shows 0, 1, 2.
		WalkTo(0, "0");
		EndAnimation(0, "");
		WalkTo(3, "0");
		EndAnimation(0, "1");
		EndAnimation(1, "");
		// Walking out between rounds keeps progress: the next touch of element 0 still counts.
		WalkTo(-10, "");
		WalkTo(3, "0");
		EndAnimation(0, "");
		WalkTo(6, "1");
		EndAnimation(1, "0");
		EndAnimation(0, "1");
		EndAnimation(1, "2");
		EndAnimation(2, "");
		WalkTo(3, "0");
		EndAnimation(0, "");
		WalkTo(6, "1");
		EndAnimation(1, "");
		// The last correct touch of the whole pattern is followed by a replay of 0, 1, 2.
		WalkTo(9, "2");
		EndAnimation(2, "0");
		EndAnimation(0, "1");
		EndAnimation(1, "2");
		// The target stays at x 0 during the replay and reaches x 5 only after element 2's last
		// animation ends.
		Host.Run(1);
		Assert.Equal(0, target.position.x);
		EndAnimation(2, "");
		Host.Run(5);
		Assert.Equal(5, target.position.x);
		WalkTo(3, "");
	}

	[Fact]
	public void ShiftedPatternIsARotation()
	{
		Scene.New();
		// Thirty managers at x 50, away from the hero, each shift the pattern 0, 1, 2, 3 once a
		// frame has run.
		var managers = Enumerable.Range(0, 30).Select(_ => Trigger<SimonSaysManager>(50)).ToList();
		foreach (var manager in managers)
		{
			manager.pattern = [0, 1, 2, 3];
			manager.shiftPattern = true;
		}
		Host.Frame();
		// Each shifted pattern is a run of four inside 0123012, so it is a rotation. At least two
		// managers start on different elements, so the shift varies.
		Assert.All(managers, manager => Assert.Contains(string.Concat(manager.pattern), "0123012"));
		Assert.True(managers.DistinctBy(manager => manager.pattern[0]).Count() > 1);
	}
}
