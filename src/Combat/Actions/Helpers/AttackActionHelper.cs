/*
 * Builds the numbers for one melee attack: the hit roll, base damage, the graze check, armor cover
 * and bypass, and final damage. MakeHitRoller turns attacker and defender base values into two
 * scores, scaled by reach, enclosure, body-part and handiness factors, and hands them to the
 * inherited roller factory. The damage steps run in an order fixed by their inputs.
 * GetCoveringArmor feeds ArmorRealCover, and that result plus the same covering armor feed
 * AttemptArmorBypass. The base or grazed damage and a reduction then feed FinalDamage. Settings
 * come from the inherited mainSettings and randomness from GetRandomGenerator.
 */
using Vellezo.Rlcs.Characters;
using Vellezo.Rlcs.Characters.Anatomy;
using Vellezo.Rlcs.Characters.Attributes;
using Vellezo.Rlcs.Combat.ScoreCalculators;
using Vellezo.Rlcs.Combat.Actions.Helpers.Shared;
using Vellezo.Rlcs.Combat.Sfx;
using Vellezo.Rlcs.Equipment.Armors.Cover;
using Vellezo.Rlcs.Equipment.Utils;
using Vellezo.Rlcs.Equipment.Weapons;
using Vellezo.Rlcs.Rng;
using UnityEngine;

namespace Vellezo.Rlcs.Combat.Actions.Helpers
{
    [CreateAssetMenu(fileName = "AttackActionHelper", menuName = "Rlcs/Combat/ActionHelpers/Attack")]
    public class AttackActionHelper : ActionHelper
    {
        [SerializeField] private CombatScoreCalculator scoreCalculator;
        [SerializeField] private StrengthDamageMultiplier strengthDamageMultiplier;
        [SerializeField] private Actions.Helpers.Shared.ArmorBypassCalculator armorBypassCalculator;
        [SerializeField] private GrazedAttackCalculator grazedCalculator;

        [Header("Sounds")]
        [SerializeField] private AttackEffectSet attackSounds;
        public AttackEffectSet AttackSounds => attackSounds;

        /// <summary>
        /// The attack factor is a product, so any zero factor zeroes it. For example reach 0.8,
        /// enclosed 1, body-part target chance 0.5 and handiness 1.2 give 0.48, and a soft spot
        /// coefficient of 0.5 takes that to 0.24.
        /// </summary>
        public HitRoller MakeHitRoller(ICharacter attacker, ICharacter defender, BodyPartType bpTarget, bool softSpot)
        {
            float attackBase = CombatBaseValueCalculator.AttackBaseValue(attacker.Skills, attacker.Inventory);
            float defenseBase = CombatBaseValueCalculator.DefenseBaseValue(defender.Fighter, defender.Attributes, defender.Skills,
                defender.Inventory, mainSettings.CharacterLimitsSettings.MaxValue);

            IWeapon attackerWeapon = attacker.Inventory.Weapon.HeldWeapon;

            // Reach is read from both held weapons, so each side's HeldWeapon is dereferenced
            // here.
            float reachPenaltyCoefficient = ReachPenaltyCoefficient(attackerWeapon.Reach, defender.Inventory.Weapon.HeldWeapon.Reach,
                defender.Fighter.IsUnderEnclosedExemptPenalty);
            float enclosedCoefficient = EnclosedPenaltyCoefficient(attacker.Fighter, attackerWeapon);

            float attackFactor = reachPenaltyCoefficient * enclosedCoefficient * bpTarget.TargetChance *
                                 attacker.Inventory.Weapon.HeldWeapon.Handiness;

            if (softSpot)
            {
                attackFactor *= mainSettings.ArmorBypassSettings.SoftSpotAttackCoeff;
            }

            float attackScore = scoreCalculator.CalculateAttackScore(attackBase,
                attacker.Stats, attackFactor);

            // The defender's score uses the inherited DefenderCoefficient, while the attacker's
            // score takes the factor built above.
            float defenseScore = scoreCalculator.CalculateDefenseScore(defenseBase,
                defender.Stats, DefenderCoefficient(defender));

            return MakeHitRoller(attackScore, defenseScore);
        }

        /// <summary>
        /// The weapon damage is rolled first and the strength multiplier is applied to that rolled
        /// value, so each call draws a fresh roll.
        /// </summary>
        public int GetBaseDamage(ICharacter attacker)
        {
            IWeapon attackerWeapon = attacker.Inventory.Weapon.HeldWeapon;
            IRandom random = GetRandomGenerator();
            int rolled = DamageRoller.RollDamage(attackerWeapon, random);
            return strengthDamageMultiplier.GetDamage(attacker.Attributes.Strength, rolled);
        }

        /// <summary>
        /// Reads the chance stored in an already built roller, so call it after MakeHitRoller. The
        /// attack base is recomputed from the attacker's skills and inventory, not taken from the
        /// roller.
        /// </summary>
        public bool IsGrazed(HitRoller roller, ICharacter attacker, ICharacter defender)
        {
            float attackBase = CombatBaseValueCalculator.AttackBaseValue(attacker.Skills, attacker.Inventory);

            return grazedCalculator.IsGrazed(roller.Chance, attackBase, defender.Stats.Stance);
        }

        public int GrazedDamage(int fullDamage)
        {
            return grazedCalculator.GrazedDamage(fullDamage);
        }

        public float GetAttackerStanceLoss()
        {
            return GetRandomGenerator().RollInterval(mainSettings.StanceLossSettings.AttackerMissedLossMin,
                mainSettings.StanceLossSettings.AttackerMissedLossMax);
        }

        public int GetFatigueCost()
        {
            return mainSettings.FatigueCostSettings.Attack;
        }

        public CoveringArmor GetCoveringArmor(ICharacter target, BodyPartType bpTarget)
        {
            return target.CoverCalculator.CalculateCover(bpTarget, mainSettings.ArmorBypassSettings.MaxArmorCover);
        }

        /// <summary>
        /// The skill used is the attacker's skill for the held weapon's skill type, so switching
        /// weapons changes the cover result.
        /// </summary>
        public float ArmorRealCover(ICharacter attacker, CoveringArmor coveringArmor, bool softSpot)
        {
            return armorBypassCalculator.RealCover(attacker.Skills.WeaponSkill(attacker.Inventory.Weapon.HeldWeapon.SkillType),
                coveringArmor.TotalCover, softSpot);
        }

        public float ArmorNormalizedRealCover(ICharacter attacker, CoveringArmor coveringArmor, bool softSpot)
        {
            return armorBypassCalculator.NormalizedRealCover(
                attacker.Skills.WeaponSkill(attacker.Inventory.Weapon.HeldWeapon.SkillType),
                coveringArmor.TotalCover, softSpot);
        }

        /// <summary>
        /// If the bypass roll fails, the covering armor picks the piece that takes the hit. A
        /// successful bypass returns data built with no armor.
        /// </summary>
        public ArmorBypassData AttemptArmorBypass(float realCover, CoveringArmor coveringArmor)
        {
            bool armorBypassed = armorBypassCalculator.ArmorBypassRoll(realCover);

            if (!armorBypassed)
            {
                return new ArmorBypassData(coveringArmor.SelectHitArmor());
            }

            return new ArmorBypassData();
        }

        /// <summary>
        /// Turns the body part into its damage multiplier for the inherited overload.
        /// </summary>
        public Shared.ArmorReducedDamage FinalDamage(int baseDamage, int damageReduction, BodyPartType bpTarget)
        {
            return base.FinalDamage(baseDamage, damageReduction, bpTarget.DamageMultiplier);
        }
        
        protected override void OnValidate()
        {
            base.OnValidate();
        }
    }
}
