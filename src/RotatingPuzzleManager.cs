/*
 * Polls every piece each frame. Once all report correct, it sends "PuzzleSolved" to solveListener,
 * starts each piece's snap back to rest, and stops checking. An empty pieces array counts as
 * solved on the first frame.
 */
using UnityEngine;

public class RotatingPuzzleManager : MonoBehaviour {
    public RotatingPuzzlePiece[] pieces;
    public GameObject solveListener;
    private bool puzzleSolved = false;

    private void Update()
    {
        if (puzzleSolved)
        {
            return;
        }
        bool allCorrect = true;
        foreach (var piece in pieces)
        {
            if (!piece.IsCorrectPosition())
            {
                allCorrect = false;
            }
        }
        if (allCorrect)
        {
            this.puzzleSolved = true;
            solveListener.SendMessage("PuzzleSolved");
            foreach (var piece in pieces)
            {
                piece.ToRealPosition();
            }
        }
    }
}
