/*
 * When triggered, converts mythId through MythUtil and records it as a myth, optionally showing
 * the hint.
 */
using UnityEngine;

public class MythIdol : TriggerBehaviour
{
    public string mythId;

    public bool showHint = true;

    protected override void TriggerAction()
    {
        string id = MythUtil.MythId(mythId);
        SingletonBehaviour<SecretManager>.Instance.GetMyth(id, showHint);
    }
}
