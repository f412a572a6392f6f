using UnityEngine;

/// <summary>
/// Animator state names, and the trigger and float parameters named after them.
/// </summary>
public class AnimationNames {
    public const string AWAKE = "Awake";
    public const string TO_SLEEP = "ToSleep";
    public const string WALKER_FLY = "Fly";
    public const string WALKER_DESTROY = "Destroy";
    public const string WALKER_IDLE = "Idle";
    public const string CHASE_PLAYER_TRANSITION = "ChasePlayerTransition";
    public const string CHASE_PLAYER = "ChasePlayer";
    public const string WAIT = "Wait";
    public const string TURN = "Turn";
    public const string TURN_SPEED = "TurnSpeed";
}
