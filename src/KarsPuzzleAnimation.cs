using UnityEngine;

public class KarsPuzzleAnimation : MonoBehaviour {
    /// <summary>
    /// The combination has been shown; the idols now take presses.
    /// </summary>
    public void ShownCorrectAnimation()
    {
        SingletonBehaviour<KarsPuzzleManager>.Instance.ActivatePuzzle();
    }

    public void ResetPuzzle()
    {
        SingletonBehaviour<KarsPuzzleManager>.Instance.ShowCorrectCombination();
    }

    public void PuzzleSolved()
    {
        GetComponent<Animator>().SetTrigger("Solved");
    }
}
