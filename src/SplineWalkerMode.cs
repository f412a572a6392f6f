/// <summary>
/// Three named modes, Once, Loop and PingPong, stored by value as 0, 1 and 2.
/// </summary>
public enum SplineWalkerMode {
    Once,
    Loop,
    PingPong
}
