/*
 * Sequence puzzle singleton. Elements register through AddElement, and once the puzzle is
 * activated each press is checked against correctCombination at currentIndex. A right press lights
 * the idol and advances; a wrong press on an unlit idol turns every light off and deactivates the
 * puzzle. ShowCorrectCombination blinks the sequence one step at a time, advancing on each
 * StoppedAnimation call.
 */
using System.Collections.Generic;
using UnityEngine;

public class KarsPuzzleManager : SingletonBehaviour<KarsPuzzleManager>
{
    private List<KarsPuzzleElement> puzzleElements = new List<KarsPuzzleElement>();

    public int[] correctCombination;
    public int currentIndex;

    private bool puzzleActivated;

    public KarsPuzzleAnimation animation;

    private bool showingCorrectCombination;
    private int correctCombinationId;

    private bool solved;

    public void AddElement(KarsPuzzleElement karsPuzzleElement)
    {
        puzzleElements.Add(karsPuzzleElement);
    }

    public void ShowCorrectCombination()
    {
        showingCorrectCombination = true;
        correctCombinationId = 0;

        ShowCorrectElementById(correctCombinationId);
    }

    /// <summary>
    /// Every registered element whose id matches the step blinks, so elements with duplicate ids
    /// blink together.
    /// </summary>
    private void ShowCorrectElementById(int id)
    {
        foreach (KarsPuzzleElement element in puzzleElements)
        {
            if (element.id == correctCombination[id])
            {
                element.LightBlink();
            }
        }
    }

    public void StoppedAnimation()
    {
        if (showingCorrectCombination)
        {
            correctCombinationId++;

            // With correctCombination {2, 0, 1}, the first blink shows id 2, and the next two
            // calls blink ids 0 and 1. The third call reaches 3 and hands over to
            // ShownCorrectAnimation.
            if (correctCombinationId >= correctCombination.Length)
            {
                animation.ShownCorrectAnimation();
            }
            else
            {
                ShowCorrectElementById(correctCombinationId);
            }
        }
    }

    private void ResetPuzzle()
    {
        currentIndex = 0;

        foreach (KarsPuzzleElement element in puzzleElements)
        {
            element.LightOff();
        }

        // A reset deactivates the puzzle, so ActivatePuzzle must be called again before presses
        // count.
        animation.ResetPuzzle();

        puzzleActivated = false;
    }

    private void RightIdolLit(KarsPuzzleElement karsPuzzleElement)
    {
        currentIndex++;
        karsPuzzleElement.LightOn();

        // Reaching the array length sets solved. PressedIdol then ignores further presses, so it
        // never indexes past the end.
        if (currentIndex >= correctCombination.Length)
        {
            PuzzleSolved();
        }
    }

    public void ActivatePuzzle()
    {
        puzzleActivated = true;
    }

    private void PuzzleSolved()
    {
        animation.PuzzleSolved();
        solved = true;
    }

    private void WrongIdolLit()
    {
        ResetPuzzle();
    }

    public void PressedIdol(KarsPuzzleElement karsPuzzleElement)
    {
        if (!puzzleActivated || solved)
        {
            return;
        }

        if (karsPuzzleElement.id == correctCombination[currentIndex])
        {
            RightIdolLit(karsPuzzleElement);
        }
        else
        {
            // Pressing an idol that is already lit but is not the next one is ignored rather than
            // resetting the puzzle.
            if (!karsPuzzleElement.IsLit)
            {
                WrongIdolLit();
            }
        }
    }
}
