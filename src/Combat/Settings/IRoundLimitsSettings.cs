/*
 * Turn length, both fixed and rolled, a keep-fighting rotation increment and an urge threshold for
 * rounds left.
 */
using Vellezo.Rlcs.Rng;

namespace Vellezo.Rlcs.Combat.Settings
{
    public interface IRoundLimitsSettings
    {
        int TurnLength { get; }

        float KeepFightingRotationIncrement { get; }
        int UrgeRoundsLeft { get; }

        int RollTurnLength(IRandom random);
    }
}
