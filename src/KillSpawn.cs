using UnityEngine;

/// <summary>
/// Kills the hero on contact. From hintKillCount kills on, the death effect shows hintText.
/// </summary>
public class KillSpawn : TriggerBehaviour {
    public int hintKillCount = 3;
    public string hintText;

    protected int killCount;

    protected override void TriggerAction()
    {
        MoosemanDeath death = SingletonBehaviour<MoosemanDeath>.Instance;
        if (death.immuneToDeath)
        {
            return;
        }
        killCount++;
        death.Kill(killCount >= hintKillCount ? hintText : string.Empty);
    }
}
