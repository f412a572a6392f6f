/*
 * Counts collectibles: each report tints the indexed sprite and adds one to the count. When the
 * count equals the array length, the regular animation trigger is swapped for the dialogue
 * starter. DialogueFinish restores player speed, animates Voipel, hides the starter and reveals
 * the finishing collectible.
 */
using UnityEngine;

public class VoipelCollection : MonoBehaviour {

	public Color collectedColor;
	public SpriteRenderer[] collectibles;
	public Animator voipelAnimator;
	public GameObject dialogueStarter;
	public GameObject regularAnimationTrigger;
	public GameObject finishCollectible;

	private int collected;

	public void CollectCollectible(int id) {
		// id must index collectibles; the count grows on every call.
		collectibles[id].color = collectedColor;
		collected++;
		if (collected == collectibles.Length) {
			AllCollected();
		}
	}

	private void AllCollected() {
		regularAnimationTrigger.SetActive(false);
		dialogueStarter.SetActive(true);
	}

	public void DialogueFinish() {
		SingletonBehaviour<MoosemanKarsController>.Instance.StartDeafaultSpeed();
		voipelAnimator.SetTrigger("DialogueFinish");
		dialogueStarter.SetActive(false);
		finishCollectible.SetActive(true);
	}
}
