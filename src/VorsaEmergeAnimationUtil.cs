/*
 * Copies orderNum, truncated to an int, into the sprite's sorting order on SetOrder.
 */
using UnityEngine;

public class VorsaEmergeAnimationUtil : MonoBehaviour {

	public SpriteRenderer sprite;
	public float orderNum;

	public void SetOrder() {
		sprite.sortingOrder = (int) orderNum;
	}
}
