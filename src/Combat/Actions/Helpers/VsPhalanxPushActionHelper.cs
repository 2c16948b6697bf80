/*
 * Sets up a push against a phalanx much like the decoy helper: the hit roller is built the same
 * way from knockdownSupport with attacker reach 0, but the opposed check compares Strength
 * directly. It charges the knockdown fatigue cost and gives stance losses for both sides, each
 * from its own knockdown range and multiplier. The resisted variants scale those losses by
 * separate defender and attacker coefficients.
 */
using Vellezo.Rlcs.Characters;
using Vellezo.Rlcs.Characters.Checks;
using Vellezo.Rlcs.Combat.Actions.Helpers.AttackFactors;
using Vellezo.Rlcs.Combat.Actions.Helpers.Shared;
using Vellezo.Rlcs.Combat.Actions.Helpers.Support;
using Vellezo.Rlcs.Combat.ScoreCalculators;
using Vellezo.Rlcs.Combat.Sfx;
using Vellezo.Rlcs.Inventory;
using Vellezo.Rlcs.Rng;
using UnityEngine;

namespace Vellezo.Rlcs.Combat.Actions.Helpers
{
	[CreateAssetMenu(fileName = nameof(VsPhalanxPushActionHelper), menuName = "Rlcs/Combat/ActionHelpers/VsPhalanx/Push")]
	public class VsPhalanxPushActionHelper : ActionHelper
	{
		[SerializeField] CombatScoreCalculator scoreCalculator;
		[SerializeField] InCombatChecker inCombatChecker;

		[Space(10)]
		[Header("Helper Support")]
		[SerializeField, Tooltip("Support functionality for the knockdown helper")]
		KnockdownSupport knockdownSupport;

		[Space(10)]
		[SerializeField] AttackFactor attackFactor;
		[SerializeField] float victimStanceLossMultiplier;
		[SerializeField] float attackerStanceLossMultiplier;

		[Header("Sounds")]
		[SerializeField] ResistableEffectSet sounds;

		public ResistableEffectSet Sounds => sounds;
		public float VictimStanceLossMultiplier => victimStanceLossMultiplier;
		public float AttackerStanceLossMultiplier => attackerStanceLossMultiplier;

		public HitRoller MakeHitRoller(ICharacter attacker, ICharacter defender)
		{
			float attack = knockdownSupport.GetAttackBase(attacker);
			float defense = CombatBaseValueCalculator.DefenseBaseValue(defender.Fighter, defender.Attributes, defender.Skills, defender.Inventory, mainSettings.CharacterLimitsSettings.MaxValue);

			// Same coefficient chain as VsPhalanxDecoyActionHelper.MakeHitRoller: only the
			// defender's reach counts, times the attack factor and the knockdown coefficient.
			float coefficient = ReachPenaltyCoefficient(0, defender.Inventory.Weapon.HeldWeapon.Reach, defender.Fighter.IsUnderEnclosedExemptPenalty) * attackFactor.GetFactor(attacker, mainSettings) * knockdownSupport.GetKnockdownCoefficient(attacker);
			float score = scoreCalculator.CalculateAttackScore(attack, attacker.Stats, coefficient);
			float defenseScore = scoreCalculator.CalculateDefenseScore(defense, defender.Stats, DefenderCoefficient(defender));

			return MakeHitRoller(score, defenseScore);
		}

		public OpposedCheckRoller MakeOpposedCheckRoller(ICharacter performer, ICharacter opposer)
		{
			// Strength against Strength, with no rebalance factor set, unlike the opposed checks
			// in ThrowActionHelper.
			return new OpposedCheckRoller(performer, opposer, (c) => c.Attributes.Strength, inCombatChecker);
		}

		public int GetFatigueCost()
		{
			return mainSettings.FatigueCostSettings.Knockdown;
		}

		public float GetDefenderStanceLoss()
		{
			return StanceLoss(mainSettings.StanceLossSettings.KnockdownLossMin, mainSettings.StanceLossSettings.KnockdownLossMax, victimStanceLossMultiplier);
		}

		public float GetAttackerStanceLoss()
		{
			// The attacker's miss uses a separate knockdown-missed range and its own multiplier,
			// independent of the victim's loss.
			return StanceLoss(mainSettings.StanceLossSettings.KnockdownMissedLossMin, mainSettings.StanceLossSettings.KnockdownMissedLossMax, attackerStanceLossMultiplier);
		}

		public float GetDefenderResistedStanceLoss()
		{
			// Scales the full loss: a defender loss of 8 with a coefficient of 0.25 gives 2.
			return GetDefenderStanceLoss() * mainSettings.StanceLossSettings.KnockdownResistedDefenderCoeff;
		}

		public float GetAttackerResistedStanceLoss()
		{
			// Uses the attacker's own resisted coefficient, so the two sides of a resisted push
			// can lose different fractions.
			return GetAttackerStanceLoss() * mainSettings.StanceLossSettings.KnockdownResistedAttackerCoeff;
		}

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
