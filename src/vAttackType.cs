/*
 * Separates unarmed attacks from attacks made with a melee weapon.
 */
using UnityEngine;

public enum vAttackType
{
    Unarmed,
    MeleeWeapon
}
