/*
 * Builds the rolls and costs for a knockdown: a hit roll, a strength contest, fatigue and stance
 * losses for both sides, and an equipment gate. The attack base and an extra knockdown coefficient
 * come from KnockdownSupport, and the attacker's weapon plays no part in the hit roll.
 * MakeOpposedCheckRoller then pits strength against strength. The resisted variants scale the
 * normal losses by their own coefficients.
 */
using Vellezo.Rlcs.Characters;
using Vellezo.Rlcs.Characters.Checks;
using Vellezo.Rlcs.Combat.ScoreCalculators;
using Vellezo.Rlcs.Combat.Actions.Helpers.Shared;
using Vellezo.Rlcs.Combat.Actions.Helpers.Sub;
using Vellezo.Rlcs.Combat.Actions.Helpers.Support;
using Vellezo.Rlcs.Combat.Sfx;
using Vellezo.Rlcs.Inventory;
using UnityEngine;

namespace Vellezo.Rlcs.Combat.Actions.Helpers
{
    [CreateAssetMenu(fileName = "KnockdownActionHelper", menuName = "Rlcs/Combat/ActionHelpers/Knockdown")]
    public class KnockdownActionHelper : ActionHelper
    {
        [SerializeField] private CombatScoreCalculator scoreCalculator;
        [SerializeField] private InCombatChecker inCombatChecker;

        [Header("Helper Support")]
        [Tooltip("Support functionality for the knockdown helper")]
        [SerializeField] private KnockdownSupport knockdownSupport;

        [Header("Sounds")]
        [SerializeField] private ResistableEffectSet knockdownSounds;
        public ResistableEffectSet KnockdownSounds => knockdownSounds;

        public HitRoller MakeHitRoller(ICharacter attacker, ICharacter defender, IKnockdownSubActionHelper subActionHelper)
        {
            float attackBase = knockdownSupport.GetAttackBase(attacker);
            float defenseBase = CombatBaseValueCalculator.DefenseBaseValue(defender.Fighter, defender.Attributes, defender.Skills,
                defender.Inventory, mainSettings.CharacterLimitsSettings.MaxValue);

            // The attacker reach is passed as 0, so only the defender's weapon reach and exempt
            // flag shape this coefficient. No enclosed or handiness factor is applied.
            float reachPenaltyCoefficient = ReachPenaltyCoefficient(0, defender.Inventory.Weapon.HeldWeapon.Reach,
                defender.Fighter.IsUnderEnclosedExemptPenalty);

            float attackFactor = reachPenaltyCoefficient * subActionHelper.GetAttackFactor(attacker, mainSettings);

            float knockdownCoefficient = knockdownSupport.GetKnockdownCoefficient(attacker);

            // The knockdown coefficient multiplies the already combined factor. For example, a
            // factor of 0.9 and a coefficient of 0.5 give 0.45.
            float attackScore = scoreCalculator.CalculateAttackScore(attackBase, attacker.Stats, attackFactor * knockdownCoefficient);

            float defenseScore = scoreCalculator.CalculateDefenseScore(defenseBase,
                defender.Stats, DefenderCoefficient(defender));

            return MakeHitRoller(attackScore, defenseScore);
        }

        public OpposedCheckRoller MakeOpposedCheckRoller(ICharacter attacker, ICharacter defender, float defenderFactor)
        {
            // Both sides are measured by Strength, and the defender factor is set as the opposer's
            // rebalance factor before the roller is returned.
            var roller = new OpposedCheckRoller(attacker, defender, (c) => c.Attributes.Strength, inCombatChecker);
            roller.SetOpposerRebalanceFactor(defenderFactor);
            return roller;
        }
        
        public int GetFatigueCost()
        {
            return mainSettings.FatigueCostSettings.Knockdown;
        }

        public float GetDefenderStanceLoss(float multiplier)
        {
            return StanceLoss(mainSettings.StanceLossSettings.KnockdownLossMin, mainSettings.StanceLossSettings.KnockdownLossMax, multiplier);
        }

        public float GetAttackerStanceLoss()
        {
            return GetRandomGenerator().RollInterval(mainSettings.StanceLossSettings.KnockdownMissedLossMin,
                mainSettings.StanceLossSettings.KnockdownMissedLossMax);
        }

        public float GetDefenderResistedStanceLoss(float multiplier)
        {
            return GetDefenderStanceLoss(multiplier) * mainSettings.StanceLossSettings.KnockdownResistedDefenderCoeff;
        }

        /// <summary>
        /// GetAttackerStanceLoss rolls a new value on each call, so this result is not tied to any
        /// earlier attacker loss.
        /// </summary>
        public float GetAttackerResistedStanceLoss()
        {
            return GetAttackerStanceLoss() * mainSettings.StanceLossSettings.KnockdownResistedAttackerCoeff;
        }

        /// <summary>
        /// Delegates to KnockdownSupport, which decides from the inventory whether the action is
        /// available.
        /// </summary>
        public bool IsActionAvailableByEq(CharInventory inventory)
        {
            return knockdownSupport.IsActionAvailableByEq(inventory);
        }
        
        protected override void OnValidate()
        {
            base.OnValidate();
        }
    }
}
