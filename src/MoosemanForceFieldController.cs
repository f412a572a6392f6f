using UnityEngine;

public class MoosemanForceFieldController : SingletonBehaviour<MoosemanForceFieldController> {
    /// <summary>
    /// The hero's force field is its child named GameObjectNames.FORCE_FIELD.
    /// </summary>
    public bool ForceFieldActivated
    {
        get
        {
            Transform forceField = transform.Find(GameObjectNames.FORCE_FIELD);
            return forceField != null && forceField.gameObject.activeSelf;
        }
    }
}
