/*
 * Contract for objects that take a vDamage, with the hit reaction on by default.
 */
using UnityEngine;

namespace Invector.EventSystems
{
    public interface vIDamageReceiver
    {
        void TakeDamage(vDamage damage, bool hitReaction = true);
    }
}
