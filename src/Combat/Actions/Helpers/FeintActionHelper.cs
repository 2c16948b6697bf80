/*
 * Builds the rolls and costs for a feint: a hit roll, an opposed check against the defender,
 * fatigue and stance losses. MakeHitRoller follows the attack pattern but starts from the feint
 * base value. The sub-helper supplies the factor in the place the body-part chance takes for
 * attacks, and there is no soft-spot step. The same IFeintSubActionHelper also supplies the
 * formula for the opposed check, so one sub-helper shapes both rolls.
 */
using Vellezo.Rlcs.Characters;
using Vellezo.Rlcs.Characters.Checks;
using Vellezo.Rlcs.Combat.ScoreCalculators;
using Vellezo.Rlcs.Combat.Actions.Helpers.Shared;
using Vellezo.Rlcs.Combat.Actions.Helpers.Sub;
using Vellezo.Rlcs.Combat.Sfx;
using Vellezo.Rlcs.Equipment.Weapons;
using UnityEngine;

namespace Vellezo.Rlcs.Combat.Actions.Helpers
{
    [CreateAssetMenu(fileName = "FeintActionHelper", menuName = "Rlcs/Combat/ActionHelpers/Feint")]
    public class FeintActionHelper : ActionHelper
    {
        [SerializeField] private CombatScoreCalculator scoreCalculator;
        [SerializeField] private InCombatChecker inCombatChecker;

        [Header("Sounds")]
        [SerializeField] private ResistableEffectSet feintSounds;
        public ResistableEffectSet FeintSounds => feintSounds;

        public HitRoller MakeHitRoller(ICharacter attacker, ICharacter defender, IFeintSubActionHelper subHelper)
        {
            float attackBase = CombatBaseValueCalculator.FeintBaseValue(attacker.Skills, attacker.Inventory);
            float defenseBase =
                CombatBaseValueCalculator.DefenseBaseValue(defender.Fighter, defender.Attributes, defender.Skills,
                    defender.Inventory, mainSettings.CharacterLimitsSettings.MaxValue);

            IWeapon attackerWeapon = attacker.Inventory.Weapon.HeldWeapon;

            float reachPenaltyCoefficient = ReachPenaltyCoefficient(attackerWeapon.Reach, defender.Inventory.Weapon.HeldWeapon.Reach,
                defender.Fighter.IsUnderEnclosedExemptPenalty);
            float enclosedCoefficient = EnclosedPenaltyCoefficient(attacker.Fighter, attackerWeapon);
            // The sub-helper receives mainSettings so it can read its own tuning. A factor of zero
            // makes the whole attack factor zero.
            float subHelperFactor = subHelper.GetAttackFactor(attacker, mainSettings);

            float attackFactor = reachPenaltyCoefficient * enclosedCoefficient * subHelperFactor *
                                 attacker.Inventory.Weapon.HeldWeapon.Handiness;

            float attackScore = scoreCalculator.CalculateAttackScore(attackBase,
                attacker.Stats, attackFactor);

            float defenseScore = scoreCalculator.CalculateDefenseScore(defenseBase,
                defender.Stats, DefenderCoefficient(defender));

            return MakeHitRoller(attackScore, defenseScore);
        }

        public OpposedCheckRoller MakeOpposedCheckRoller(ICharacter performer, ICharacter opposer, IFeintSubActionHelper subHelper)
        {
            // The performer and opposer are compared through the sub-helper's check formula,
            // resolved by the shared in-combat checker.
            return new OpposedCheckRoller(performer, opposer, subHelper.CheckFormula, inCombatChecker);
        }

        public int GetFatigueCost()
        {
            return mainSettings.FatigueCostSettings.Feint;
        }

        public float GetDefenderStanceLoss(float multiplier)
        {
            return StanceLoss(mainSettings.StanceLossSettings.FeintLossMin, mainSettings.StanceLossSettings.FeintLossMax,
                multiplier);
        }

        /// <summary>
        /// Scales the normal defender loss by the resisted coefficient. For example, a loss of 10
        /// with a coefficient of 0.5 gives 5.
        /// </summary>
        public float GetResistedStanceLoss(float multiplier)
        {
            return GetDefenderStanceLoss(multiplier) * mainSettings.StanceLossSettings.FeintResistedCoeff;
        }

        protected override void OnValidate()
        {
            base.OnValidate();
        }
    }
}
