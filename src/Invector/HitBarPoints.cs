/*
 * Bit flags, so top, center and bottom can combine; for example, Top plus Bottom is 5.
 */
using UnityEngine;

namespace Invector
{
    [System.Flags]
    public enum HitBarPoints
    {
        None = 0,
        Top = 1 << 0,
        Center = 1 << 1,
        Bottom = 1 << 2
    }
}
