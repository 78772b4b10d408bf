/// <summary>
/// Sets whether melee use covers defense only, attack only, or both.
/// </summary>
public enum vMeleeType
{
    OnlyDefense,
    OnlyAttack,
    AttackAndDefense
}
