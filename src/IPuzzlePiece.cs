using UnityEngine;

public interface IPuzzlePiece {
    bool IsCorrectPosition();

    /// <summary>
    /// Locks the piece and moves it to its solved position.
    /// </summary>
    void ToRealPosition();
}
