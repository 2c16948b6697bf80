/*
 * Ranges for the health damage and fatigue that enemies take from past rotations, a maximum
 * health-loss percentage, phalanx fatigue recovery, and per-rotation rolls that use a random
 * source.
 */
using Vellezo.Rlcs.Rng;

namespace Vellezo.Rlcs.Combat.Settings
{
    public interface IRotationEnemySettings
    {
        int MinHealthDamage { get; }
        int MaxHealthDamage { get; }
        float MaxHealthLossPercentage { get; }

        int MinFatigue { get; }
        int MaxFatigue { get; }

        float PhalanxFatigueRecovered { get; }

        int GetFatigue(int rotation, IRandom random);
        int GetHealthLoss(int rotation, IRandom random);
    }
}
