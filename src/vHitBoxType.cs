/*
 * Bit flags, so one value can mean both damage and recoil, which is 3.
 */
using UnityEngine;

[System.Flags]
public enum vHitBoxType
{
    Damage = 1 << 0,
    Recoil = 1 << 1
}
