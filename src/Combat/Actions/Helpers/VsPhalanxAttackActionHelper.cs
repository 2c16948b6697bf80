/*
 * Supplies the numbers for a melee attack against a phalanx. A hit roller compares the
 * weapon-based attack with the defender's defense, and rolled damage is reduced by the phalanx's
 * configured protection. It also gives the attacker's stance loss on a miss and the fatigue cost.
 * The phalanx's protection values are set on this asset rather than read from a defender's armor,
 * and are exposed for callers.
 */
using Vellezo.Rlcs.Characters;
using Vellezo.Rlcs.Characters.Attributes;
using Vellezo.Rlcs.Combat.Actions.Helpers.AttackFactors;
using Vellezo.Rlcs.Combat.Actions.Helpers.Shared;
using Vellezo.Rlcs.Combat.ScoreCalculators;
using Vellezo.Rlcs.Combat.Sfx;
using Vellezo.Rlcs.Equipment.Utils;
using Vellezo.Rlcs.Inventory;
using UnityEngine;

namespace Vellezo.Rlcs.Combat.Actions.Helpers
{
	[CreateAssetMenu(fileName = nameof(VsPhalanxAttackActionHelper), menuName = "Rlcs/Combat/ActionHelpers/VsPhalanx/Attack")]
	public class VsPhalanxAttackActionHelper : ActionHelper
	{
		[SerializeField] CombatScoreCalculator scoreCalculator;
		[SerializeField] StrengthDamageMultiplier strengthDamageMultiplier;

		[Space(10)]
		[SerializeField] AttackFactor attackFactor;

		[SerializeField, Tooltip("Stance loss multiplier on failed attack")]
		float failedStanceLossMultiplier;
		[SerializeField, Tooltip("Damage multiplier for this attack")]
		float damageMultiplier;
		[SerializeField, Tooltip("Damage resistance of the phalanx")]
		int damageProtection;
		[SerializeField, Tooltip("Anti armor resistance of the phalanx")]
		int antiArmorResistance;

		[Header("Sounds")]
		[SerializeField] BasicEffectSet attackSounds;
		public BasicEffectSet AttackSounds => attackSounds;
		public float DamageMultiplier => damageMultiplier;
		public int DamageProtection => damageProtection;
		public int AntiArmorResistance => antiArmorResistance;

		public HitRoller MakeHitRoller(ICharacter attacker, ICharacter defender)
		{
			float attack = CombatBaseValueCalculator.AttackBaseValue(attacker.Skills, attacker.Inventory);
			float defense = CombatBaseValueCalculator.DefenseBaseValue(defender.Fighter, defender.Attributes, defender.Skills, defender.Inventory, mainSettings.CharacterLimitsSettings.MaxValue);

			var weapon = attacker.Inventory.Weapon.HeldWeapon;
			// Reads both held weapons' Reach, so both characters are expected to hold one; reach,
			// enclosed-space penalty, attack factor and weapon Handiness all multiply into one
			// attack coefficient.
			float reachCoeff = ReachPenaltyCoefficient(weapon.Reach, defender.Inventory.Weapon.HeldWeapon.Reach, defender.Fighter.IsUnderEnclosedExemptPenalty);
			float enclosedPenaltyCoeff = EnclosedPenaltyCoefficient(attacker.Fighter, weapon);
			float coefficient = reachCoeff * enclosedPenaltyCoeff * attackFactor.GetFactor(attacker, mainSettings) * attacker.Inventory.Weapon.HeldWeapon.Handiness;
			float score = scoreCalculator.CalculateAttackScore(attack, attacker.Stats, coefficient);
			float defenseScore = scoreCalculator.CalculateDefenseScore(defense, defender.Stats, DefenderCoefficient(defender));

			return MakeHitRoller(score, defenseScore);
		}

		public ArmorReducedDamage GetDamage(ICharacter attacker)
		{
			var weapon = attacker.Inventory.Weapon.HeldWeapon;
			var rng = GetRandomGenerator();

			int dmg = DamageRoller.RollDamage(weapon, rng);
			// Same roll-then-Strength scaling as ThrowActionHelper.GetBaseDamage, but with the
			// held melee weapon.
			dmg = strengthDamageMultiplier.GetDamage(attacker.Attributes.Strength, dmg);

			// The local name hides the field, so this.damageProtection is the configured phalanx
			// value; the calculator combines it with the weapon and antiArmorResistance, and
			// FinalDamage then applies damageMultiplier.
			int damageProtection = DamageProtectionCalculator.CalculateDamageProtection(weapon, antiArmorResistance, this.damageProtection);

			return FinalDamage(dmg, damageProtection, damageMultiplier);
		}

		public float GetAttackerStanceLoss()
		{
			// A miss uses the attacker-missed range, scaled by failedStanceLossMultiplier.
			return StanceLoss(mainSettings.StanceLossSettings.AttackerMissedLossMin, mainSettings.StanceLossSettings.AttackerMissedLossMax, failedStanceLossMultiplier);
		}

		public int GetFatigueCost()
		{
			return mainSettings.FatigueCostSettings.Attack;
		}

		protected override void OnValidate()
		{
			base.OnValidate();
		}
	}
}
