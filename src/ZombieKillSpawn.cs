/*
 * Shares one static kill count across every zombie kill spawn by loading it into killCount around
 * the base action.
 */
using UnityEngine;

public class ZombieKillSpawn : KillSpawn {

	public ZombieRoamingArea zombieRoamingArea;

	private static int zombieKillCount = 0;

	private void Awake() {
		zombieKillCount = 0;
	}

	protected override void TriggerAction() {
		killCount = zombieKillCount;
		base.TriggerAction();
		zombieKillCount = killCount;
	}
}
