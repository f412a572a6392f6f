/*
 * Holds one string constant, DELETE, so callers share a single spelling.
 */
using UnityEngine;

public class AnimationParameterNames {
    public const string DELETE = "Delete";
}
