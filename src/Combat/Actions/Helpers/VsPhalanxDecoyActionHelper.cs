/*
 * Sets up a feint against a phalanx with two rolls. A hit roller compares the knockdown support's
 * attack base with the defender's defense. An opposed check takes its compared values from the
 * configured checkFormula. The defender's stance loss uses the feint range, and a resisted feint
 * costs only the fraction set by FeintResistedCoeff. Whether the equipment allows the action is
 * left to knockdownSupport.
 */
using Vellezo.Rlcs.Characters;
using Vellezo.Rlcs.Characters.Checks;
using Vellezo.Rlcs.Combat.Actions.Helpers.AttackFactors;
using Vellezo.Rlcs.Combat.Actions.Helpers.CheckFormulas;
using Vellezo.Rlcs.Combat.Actions.Helpers.Shared;
using Vellezo.Rlcs.Combat.Actions.Helpers.Support;
using Vellezo.Rlcs.Combat.ScoreCalculators;
using Vellezo.Rlcs.Combat.Sfx;
using Vellezo.Rlcs.Inventory;
using Vellezo.Rlcs.Rng;
using UnityEngine;

namespace Vellezo.Rlcs.Combat.Actions.Helpers
{
	[CreateAssetMenu(fileName = nameof(VsPhalanxDecoyActionHelper), menuName = "Rlcs/Combat/ActionHelpers/VsPhalanx/Decoy")]
	public class VsPhalanxDecoyActionHelper : ActionHelper
	{
		[SerializeField] CombatScoreCalculator scoreCalculator;
		[SerializeField] InCombatChecker inCombatChecker;

		[Space(10)]
		[SerializeField] float stanceLossMultiplier;
		[SerializeField] CheckFormula checkFormula;

		[SerializeField] AttackFactor attackFactor;

		[Header("Helper Support")]
		[SerializeField, Tooltip("Support functionality for the this helper")]
		KnockdownSupport knockdownSupport;

		[Header("Sounds")]
		[SerializeField] ResistableEffectSet sounds;

		public ResistableEffectSet Sounds => sounds;

		public float StanceLossMultiplier => stanceLossMultiplier;

		public HitRoller MakeHitRoller(ICharacter attacker, ICharacter defender)
		{
			float attack = knockdownSupport.GetAttackBase(attacker);
			float defense = CombatBaseValueCalculator.DefenseBaseValue(defender.Fighter, defender.Attributes, defender.Skills, defender.Inventory, mainSettings.CharacterLimitsSettings.MaxValue);

			// The attacker's reach is passed as 0, so only the defender's weapon reach feeds the
			// reach penalty, then the attack factor and knockdown coefficient multiply in.
			float coefficient = ReachPenaltyCoefficient(0, defender.Inventory.Weapon.HeldWeapon.Reach, defender.Fighter.IsUnderEnclosedExemptPenalty) * attackFactor.GetFactor(attacker, mainSettings) * knockdownSupport.GetKnockdownCoefficient(attacker);
			float score = scoreCalculator.CalculateAttackScore(attack, attacker.Stats, coefficient);
			float defenseScore = scoreCalculator.CalculateDefenseScore(defense, defender.Stats, DefenderCoefficient(defender));

			return MakeHitRoller(score, defenseScore);
		}

		public OpposedCheckRoller MakeOpposedCheckRoller(ICharacter performer, ICharacter opposer)
		{
			// Which values are compared depends entirely on the checkFormula asset.
			return new OpposedCheckRoller(performer, opposer, checkFormula.Formula, inCombatChecker);
		}

		public int GetFatigueCost()
		{
			return mainSettings.FatigueCostSettings.Feint;
		}

		public float GetDefenderStanceLoss()
		{
			return StanceLoss(mainSettings.StanceLossSettings.FeintLossMin, mainSettings.StanceLossSettings.FeintLossMax, stanceLossMultiplier);
		}

		public float GetResistedStanceLoss()
		{
			// A resisted feint scales the full loss: a loss of 10 with FeintResistedCoeff 0.5
			// gives 5.
			return GetDefenderStanceLoss() * mainSettings.StanceLossSettings.FeintResistedCoeff;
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
