/*
 * Trigger that reports its id to the collection when touched.
 */
using UnityEngine;

public class VoipelCollectible : TriggerBehaviour {

	public int id;
	public VoipelCollection collection;

	protected override void TriggerAction() {
		collection.CollectCollectible(id);
	}
}
