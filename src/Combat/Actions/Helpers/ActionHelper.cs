/*
 * Abstract ScriptableObject base that gives action helpers their shared combat math. It fetches
 * the shared random generator and builds hit rollers. It turns reach, enclosed-space and shield
 * conditions into multipliers read from mainSettings.SpatialSettings, reduces damage by armor and
 * rolls stance loss. The coefficient methods return 1 when no penalty applies, so callers can
 * multiply them together. mainSettings must be assigned on the asset before any coefficient method
 * runs.
 */
using Vellezo.Rlcs.Characters;
using Vellezo.Rlcs.Combat.Actions.Helpers.Shared;
using Vellezo.Rlcs.Combat.Fighters;
using Vellezo.Rlcs.Combat.Fighters.Details.Reach;
using Vellezo.Rlcs.Combat.Settings;
using Vellezo.Rlcs.Equipment.Weapons;
using Vellezo.Rlcs.Rng;
using UnityEngine;

namespace Vellezo.Rlcs.Combat.Actions.Helpers
{
    public abstract class ActionHelper : ScriptableObject
    {
        [SerializeField]
        protected MainCombatSettings mainSettings;

        /// <summary>
        /// Floor that FinalDamage applies when a hit meets no armor but scaling rounds it down to
        /// zero.
        /// </summary>
        private const int MINIMUM_UNPROTECTED_DAMAGE = 1;

        protected IRandom GetRandomGenerator()
        {
            // The locator is read on every call, so whichever generator it currently holds is the
            // one used.
            return RandomLocator.RandomGenerator;
        }

        protected HitRoller MakeHitRoller(float attackerScore, float defenderScore)
        {
            return new HitRoller(attackerScore, defenderScore);
        }

        /// <summary>
        /// Returns SpatialSettings.InferiorReachCoefficient when the comparer judges that the
        /// defender has the reach advantage, otherwise the neutral 1.
        /// </summary>
        protected float ReachPenaltyCoefficient(int attackerReach,
                                                int defenderReach,
                                                bool isDefUnderEnclosedExemptPenalty)
        {
            var reachComparer = new OpponentReachComparer();
            var isDefenderAdvantage =
                reachComparer.IsDefenderAdvantage(
                    attackerReach,
                    defenderReach,
                    isDefUnderEnclosedExemptPenalty);
            return isDefenderAdvantage ?
                        mainSettings.SpatialSettings.InferiorReachCoefficient
                        : 1;
        }

        protected float EnclosedPenaltyCoefficient(IFighter fighter,
                                                   IWeapon weapon)
        {
            var attSettings = mainSettings.SpatialSettings;
            // The exempt case is checked first and returns EnclosedExemptWeaponPenalty outright,
            // without looking at side enclosure or the weapon.
            if (fighter.IsUnderEnclosedExemptPenalty)
            {
                return mainSettings
                        .SpatialSettings
                        .EnclosedExemptWeaponPenalty;
            }
            var isPenalized =
            attSettings.IsEnclosedPenaltyAppliable(
                fighter.Side.Enclosed,
                weapon.SkillType,
                weapon.Reach
            );

            return isPenalized ?
                        mainSettings
                            .SpatialSettings
                            .EnclosedSpaceAttackCoefficient
                        : 1;
        }

        /// <summary>
        /// A held shield takes precedence, and its DefenseCoeff is returned even in enclosed space.
        /// Without a shield, the enclosed coefficient applies only to a fighter whose side is
        /// enclosed and who is not in a phalanx.
        /// </summary>
        protected float DefenderCoefficient(ICharacter defender)
        {
            if (defender.Inventory.Shield.HeldShield != null)
            {
                return defender.Inventory.Shield.HeldShield.DefenseCoeff;
            }
            if (!defender.Fighter.Side.Enclosed ||
                defender.Fighter.IsPhalanx)
            {
                return 1;
            }
            return mainSettings
                    .SpatialSettings
                    .EnclosedSpaceDefenseCoefficient;
        }

        /// <summary>
        /// Clamps base minus reduction at 0, floors the scaled result, and returns the part armor
        /// took together with the scaled damage. Example: base 10, reduction 4, multiplier 1.5
        /// gives 6, scaled and floored to 9, armor part 4. Base 3, reduction 5 clamps to 0, with
        /// armor part 3. Base 1, reduction 0, multiplier 0.5 floors to 0 and is raised to 1.
        /// </summary>
        protected ArmorReducedDamage FinalDamage(int baseDamage, int damageReduction, float multiplier)
        {
            var reducedDamage = Mathf.Max(baseDamage - damageReduction, 0);
            var redDamageScaled = Mathf.FloorToInt(reducedDamage * multiplier);
            if (redDamageScaled == 0 && damageReduction == 0)
            {
                redDamageScaled = MINIMUM_UNPROTECTED_DAMAGE;
            }
            return new ArmorReducedDamage(
                baseDamage - reducedDamage, redDamageScaled);
        }

        /// <summary>
        /// Rolls a value between minLoss and maxLoss from the shared generator, then scales it by
        /// multiplier.
        /// </summary>
        protected float StanceLoss(float minLoss,
                                   float maxLoss,
                                   float multiplier)
        {
            return GetRandomGenerator().RollInterval(minLoss, maxLoss) * multiplier;
        }

        /// <summary>
        /// Empty virtual hook so that subclasses can override Unity's editor validation callback.
        /// </summary>
        protected virtual void OnValidate()
        {
        }
    }
}
