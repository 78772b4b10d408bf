/*
 * Lists two animation rig kinds: Humanoid and Generic.
 */
using UnityEngine;

public enum AnimationType {
    Humanoid,
    Generic
}
