/*
 * Simon Says puzzle. Playback chains from step to step: each finished animation calls Stopped with
 * its step id, which starts the next step. The triggered flag blocks presses during playback.
 * Simple mode asks for one new step per round. Full mode makes the player repeat a growing prefix
 * of the pattern and solves once the whole pattern has been repeated.
 */
using UnityEngine;

public class SimonSaysManager : MonoBehaviour
{
    public SimonSaysElement[] elements;
    /// <summary>
    /// The entries are indexes into elements.
    /// </summary>
    public int[] pattern;

    public AudioSource failSound;

    public bool shiftPattern;

    public GameObject solveTarget;

    private bool triggered;
    public bool simple;

    private int currentCombination;
    private int combinationProgress;

    private bool solved;

    // Use this for initialization
    void Start()
    {
        if (shiftPattern)
        {
            ShiftPattern();
        }
    }

    private void ShiftPattern()
    {
        // Rotates the pattern by a random offset from 0 to Length - 1, so {3, 1, 2, 0} with a
        // shift of 1 becomes {1, 2, 0, 3}.
        int shift = Random.Range(0, pattern.Length);
        int[] newPattern = new int[pattern.Length];
        for (int i = 0; i < pattern.Length; i++)
        {
            newPattern[i] = pattern[(shift + i)%(pattern.Length)];
        }
        pattern = newPattern;
    }
    
    public void Triggered(SimonSaysElement simonSaysElement)
    {
        if (!triggered)
        {
            if (simple)
            {
                SimpleTrigger(simonSaysElement);
            }
            else
            {
                FullTrigger(simonSaysElement);
            }
        }
    }

    private void SimpleTrigger(SimonSaysElement simonSaysElement)
    {
        // In simple mode, currentCombination is the step to press next. A correct press advances
        // and replays only that next step, because playback stops where the id equals
        // currentCombination.
        int currentTargetElement = pattern[currentCombination];
        SimonSaysElement currentElement = elements[currentTargetElement];

        if (currentElement == simonSaysElement)
        {
            triggered = true;
            currentCombination++;
            if (IsSolved())
            {
                SolvedAction();
                return;
            }
        }
        else
        {
            ResetPuzzle();
            if (failSound != null)
            {
                failSound.Play();
            }
        }
        StartSequence(currentCombination);
    }

    private void FullTrigger(SimonSaysElement simonSaysElement)
    {
        // In full mode, combinationProgress walks through the prefix being repeated, and
        // currentCombination is its last step.
        int currentTargetElement = pattern[combinationProgress];
        SimonSaysElement currentElement = elements[currentTargetElement];

        if (currentElement == simonSaysElement)
        {
            triggered = true;

            // The first correct press grows the prefix to steps 0 and 1 and replays it.
            if (currentCombination == 0)
            {
                currentCombination++;
                combinationProgress = 0;
                StartSequence(0);
                return;
            }

            if (combinationProgress == currentCombination)
            {
                // Id -2 marks the prefix's last step, and Stopped(-2) grows the prefix and replays
                // it. Id -1 only ends the press animation and unblocks input.
                elements[currentTargetElement].StartAnimation(-2);
            }
            else
            {
                combinationProgress++;
                elements[currentTargetElement].StartAnimation(-1);
            }
        }
        else
        {
            ResetPuzzle();
            StartSequence(0);
            if (failSound != null)
            {
                failSound.Play();
            }
        }
    }

    private void SolvedAction()
    {
        // SendMessage calls SimonSaysSolved on solveTarget's components.
        solveTarget.SendMessage("SimonSaysSolved");
        solved = true;
    }

    private bool IsSolved()
    {
        return currentCombination == pattern.Length;
    }

    public void Stopped(int id)
    {
        if (id == -1)
        {
            triggered = false;
            return;
        }

        if (id == -2)
        {
            currentCombination++;
            combinationProgress = 0;
            StartSequence(0);
            return;
        }

        // Playback continues while the step is short of currentCombination and is not the last
        // pattern entry. Take a 3-step pattern in full mode: once currentCombination reaches 3,
        // the replay ends at id 2, since 3 is not below 3. IsSolved then fires SolvedAction.
        if (currentCombination != id && (id + 1) < pattern.Length)
        {
            int nextIndex = pattern[id + 1];
            elements[nextIndex].StartAnimation(id + 1);
        }
        else
        {
            // Once solved, input stays blocked, as in simple mode.
            if (IsSolved())
            {
                SolvedAction();
                return;
            }
            // Playback has finished, so presses are accepted again.
            triggered = false;
        }
    }

    private int GetElementId(SimonSaysElement element)
    {
        for (int i = 0; i < elements.Length; i++)
        {
            if (element == elements[i])
            {
                return i;
            }
        }
        throw new NoSuchSimonSaysElementException();
    }

    private void StartSequence(int id)
    {
        int elementIndex = pattern[id];
        elements[elementIndex].StartAnimation(id);
    }

    private void ResetPuzzle()
    {
        currentCombination = 0;
        combinationProgress = 0;
        solved = false;
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (MoosemanUtil.IsMoosemanCollider(other))
        {
            // A solved puzzle ignores re-entry. Otherwise all progress is discarded, and input is
            // blocked while step 0 plays.
            if (!solved)
            {
                triggered = true;
                ResetPuzzle();
                StartSequence(0);
            }
        }
    }
}
