/*
 * Builds the rolls for a phalanx spearwall push. The hit roll weighs reach, enclosure, handiness
 * and a configurable attack factor, and a strength contest and stance losses follow. The hit roll
 * uses the normal attack base value, and the fatigue cost is the attack cost. Stance losses reuse
 * the knockdown ranges and resisted defender coefficient, scaled by this asset's own
 * stanceLossMultiplier.
 */
using Vellezo.Rlcs.Characters;
using Vellezo.Rlcs.Characters.Checks;
using Vellezo.Rlcs.Combat.ScoreCalculators;
using Vellezo.Rlcs.Combat.Actions.Helpers.Shared;
using Vellezo.Rlcs.Combat.Sfx;
using Vellezo.Rlcs.Equipment.Weapons;
using UnityEngine;

namespace Vellezo.Rlcs.Combat.Actions.Helpers
{
    [CreateAssetMenu(fileName = "PhalanxSpearwallPushActionHelper", menuName = "Rlcs/Combat/ActionHelpers/Phalanx/SpearwallPush")]
    public class PhalanxSpearwallPushActionHelper : ActionHelper
    {
        [SerializeField] private CombatScoreCalculator scoreCalculator;
        [SerializeField] private InCombatChecker inCombatChecker;

        [Space(10)]
        [SerializeField] private Actions.Helpers.AttackFactors.AttackFactor attackFactor;
        [SerializeField] private float stanceLossMultiplier;

        [Header("Sounds")]
        [SerializeField] private ResistableEffectSet sounds;
        public float StanceLossMultiplier => stanceLossMultiplier;
        public ResistableEffectSet Sounds => sounds;

        public HitRoller MakeHitRoller(ICharacter attacker, ICharacter defender)
        {
            float attackBase = CombatBaseValueCalculator.AttackBaseValue(attacker.Skills, attacker.Inventory);
            float defenseBase = CombatBaseValueCalculator.DefenseBaseValue(defender.Fighter, defender.Attributes, defender.Skills,
                defender.Inventory, mainSettings.CharacterLimitsSettings.MaxValue);

            IWeapon attackerWeapon = attacker.Inventory.Weapon.HeldWeapon;

            float reachPenaltyCoefficient = ReachPenaltyCoefficient(attackerWeapon.Reach, defender.Inventory.Weapon.HeldWeapon.Reach,
                defender.Fighter.IsUnderEnclosedExemptPenalty);
            float enclosedCoefficient = EnclosedPenaltyCoefficient(attacker.Fighter, attackerWeapon);
            // The serialized AttackFactor asset adds a fourth multiplier. For example, reach 1,
            // enclosed 0.8, handiness 1 and factor 0.5 give a total of 0.4.
            float attackPenaltyCoefficient = this.attackFactor.GetFactor(attacker, mainSettings);

            float totalAttackFactor = reachPenaltyCoefficient * enclosedCoefficient * attacker.Inventory.Weapon.HeldWeapon.Handiness * attackPenaltyCoefficient;

            float attackScore = scoreCalculator.CalculateAttackScore(attackBase,
                attacker.Stats, totalAttackFactor);

            // Defense uses a fixed coefficient of 1 instead of the inherited DefenderCoefficient.
            // Only the defender's base value and stats shape this score.
            const float DEFENSE_COEFF = 1f;
            float defenseScore = scoreCalculator.CalculateDefenseScore(defenseBase,
                defender.Stats, DEFENSE_COEFF);

            return MakeHitRoller(attackScore, defenseScore);
        }

        public OpposedCheckRoller MakeOpposedCheckRoller(ICharacter performer, ICharacter opposer)
        {
            // Performer and opposer are both measured by Strength, and no rebalance factor is set.
            return new OpposedCheckRoller(performer, opposer, c => c.Attributes.Strength, inCombatChecker);
        }

        public int GetFatigueCost()
        {
            return mainSettings.FatigueCostSettings.Attack;
        }

        public float GetStanceLoss()
        {
            return StanceLoss(mainSettings.StanceLossSettings.KnockdownLossMin, mainSettings.StanceLossSettings.KnockdownLossMax,
                StanceLossMultiplier);
        }

        /// <summary>
        /// Each call goes through GetStanceLoss again rather than reusing an earlier value.
        /// </summary>
        public float GetResistedStanceLoss()
        {
            return GetStanceLoss() * mainSettings.StanceLossSettings.KnockdownResistedDefenderCoeff;
        }

        protected override void OnValidate()
        {
            base.OnValidate();
        }
    }
}
