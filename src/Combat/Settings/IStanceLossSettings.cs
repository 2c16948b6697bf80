/*
 * Minimum and maximum stance-loss pairs for a missed attack, a feint, a knockdown, a missed
 * knockdown and unpreparedness after a throw. It also holds coefficients for resisted feints and
 * resisted knockdowns, the latter split between defender and attacker.
 */
namespace Vellezo.Rlcs.Combat.Settings
{
    public interface IStanceLossSettings
    {
        float AttackerMissedLossMax { get; }
        float AttackerMissedLossMin { get; }
        float FeintLossMax { get; }
        float FeintLossMin { get; }
        float KnockdownLossMax { get; }
        float KnockdownLossMin { get; }
        float KnockdownMissedLossMax { get; }
        float KnockdownMissedLossMin { get; }
        float UnpreparedAfterThrowMax { get; }
        float UnpreparedAfterThrowMin { get; }

        float FeintResistedCoeff { get; }
        float KnockdownResistedDefenderCoeff { get; }
        float KnockdownResistedAttackerCoeff { get; }
    }
}
