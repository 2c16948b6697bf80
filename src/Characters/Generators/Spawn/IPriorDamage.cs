/*
 * Declares three separate damage applications to a stat set: fatigue, health damage and stance
 * loss, each drawing on a supplied random source.
 */
using Vellezo.Rlcs.Characters.Stats;
using Vellezo.Rlcs.Rng;

namespace Vellezo.Rlcs.Characters.Generators.Spawn
{
    public interface IPriorDamage
    {
        void ApplyFatigue(StatSet stats, IRandom random);
        void ApplyHealthDamage(StatSet stats, IRandom random);
        void ApplyStanceLoss(StatSet stats, IRandom random);
    }
}
