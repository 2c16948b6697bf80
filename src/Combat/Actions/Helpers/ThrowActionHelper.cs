/*
 * Resolves each stage of a thrown-weapon attack as a separate roll, and the calling action puts
 * these rolls in order: whether the throw reaches the target, whether it beats the defense, which
 * body part and armor it meets, the damage with graze and critical adjustments, and whether a
 * shield breaks. OverallChanceToHit multiplies the hit roller's chance by the on-target chance.
 * The graze, critical, shield-break and first-throw-kill decisions all check against that product.
 * A separate first-throw group settles an opening throw in a single call. Most rolls take
 * GetRandomGenerator directly, while the Chance methods return probabilities instead of rolling.
 */
using Vellezo.Rlcs.Characters;
using Vellezo.Rlcs.Characters.Anatomy;
using Vellezo.Rlcs.Characters.Attributes;
using Vellezo.Rlcs.Characters.Checks;
using Vellezo.Rlcs.Combat.Actions.Helpers.Shared;
using Vellezo.Rlcs.Combat.ScoreCalculators;
using Vellezo.Rlcs.Combat.Sfx;
using Vellezo.Rlcs.Equipment.Armors.Cover;
using Vellezo.Rlcs.Equipment.Utils;
using Vellezo.Rlcs.Equipment.Weapons;
using Vellezo.Rlcs.Inventory;
using Vellezo.Rlcs.Rng;
using System.Linq;
using UnityEngine;

namespace Vellezo.Rlcs.Combat.Actions.Helpers
{
	[CreateAssetMenu(fileName = nameof(ThrowActionHelper), menuName = "Rlcs/Combat/ActionHelpers/Throw")]
	public class ThrowActionHelper : ActionHelper
	{
		[SerializeField] CombatScoreCalculator scoreCalculator;
		[SerializeField] InCombatChecker inCombatChecker;
		[SerializeField] StrengthDamageMultiplier strengthDamageMultiplier;
		[SerializeField] ArmorBypassCalculator armorBypassCalculator;
		[SerializeField] RangedTargetSelector bodyPartTargetSelector;
		[SerializeField] GrazedAttackCalculator grazedCalculator;

		[Space(10)]

		[SerializeField, Tooltip("A throwing check vs this difficulty will decide if the throw did reach the target")]
		int onTargetDifficulty;
		[SerializeField, Tooltip("A throwing check vs this difficulty will increase the chance of selecting the most promising body parts damage-wise")]
		int pickBodyPartDifficulty;
		[SerializeField, Tooltip("A throwing check vs this difficulty will be a critical hit")]
		int criticalDifficulty;
		[SerializeField, Tooltip("Attacker javelin skill weight to use in the shield broken formula")]
		int shieldBrokenJavelinCoeff;
		[SerializeField, Tooltip("Defender shield skill weight to use in the shield broken formula")]
		int shieldBrokenShieldCoeff;
		[SerializeField, Tooltip("Minimun chance to hit required to break opponent shield")]
		float shieldBrokenMinChanceToHit;
		[SerializeField, Tooltip("Chance to hit sufficient for full chance to break opponent shield")]
		float shieldBrokenFullChanceToHit;
		[SerializeField, Tooltip("Critical damage multiplier")]
		float criticalMultiplier;
		[SerializeField, Tooltip("Minimal chance to hit to make critical hit possible")]
		float criticalHitChanceThreshold;
		[SerializeField, Tooltip("Rebalance factor used for the defender chance to win the shield broken check.")]
		float shieldBrokenDefenderFactor;
		/// <summary>
		/// Rebalance factor for the opposing side in each Quickness check made by
		/// CheckDefenderApproach.
		/// </summary>
		[SerializeField] float defenderApproachQckFactor;
		[SerializeField, Tooltip("Can this be a partial hit, a.k.a. grazed attack?")]
		bool canGraze;

		[Header("First throw")]
		[SerializeField, Tooltip("Default difficulty to keep the first javelin throw on target")]
		int firstThrowOnTargetDifficultyDefault;
		[SerializeField, Tooltip("The smaller this number, the higher the difference in the chances of success when the performer skill changes")]
		int firstThrowOnTargetSkillDivisor;
		[SerializeField, Tooltip("For the awful throw, we use a NonCombatChecker. This way, with decent skills an awful throw will become impossible")]
		NonCombatChecker nonCombatChecker;

		[Header("Sounds")]
		[SerializeField] ThrowEffectSet throwSounds;
		public ThrowEffectSet ThrowSounds => throwSounds;

		public HitRoller MakeHitRoller(ICharacter attacker, ICharacter defender)
		{
			// Attack comes from throwing skill alone and is scored with a neutral coefficient of
			// 1, so no reach, enclosure or weapon modifiers apply, unlike
			// VsPhalanxAttackActionHelper.
			float attack = CombatBaseValueCalculator.ThrowBaseValue(attacker.Skills);
			float defense = CombatBaseValueCalculator.DefenseBaseValue(defender.Fighter, defender.Attributes, defender.Skills, defender.Inventory, mainSettings.CharacterLimitsSettings.MaxValue);
			float score = scoreCalculator.CalculateAttackScore(attack, attacker.Stats, 1f);
			float defenseScore = scoreCalculator.CalculateDefenseScore(defense, defender.Stats, DefenderCoefficient(defender));

			return MakeHitRoller(score, defenseScore);
		}

		/// <summary>
		/// Probability form of ThrowOnTarget against the same onTargetDifficulty;
		/// OverallChanceToHit multiplies it in.
		/// </summary>
		public float ThrowOnTargetChance(ICharacter attacker)
		{
			float attack = CombatBaseValueCalculator.ThrowBaseValue(attacker.Skills);
			var chance = inCombatChecker.CheckProbability(attack, onTargetDifficulty, attacker.Stats);

			return chance;
		}

		public bool ThrowOnTarget(ICharacter attacker)
		{
			float attack = CombatBaseValueCalculator.ThrowBaseValue(attacker.Skills);

			return inCombatChecker.Check(attack, onTargetDifficulty, attacker.Stats, GetRandomGenerator());
		}

		public BodyPartType SelectHitBodyPart(ICharacter target, ICharacter attacker)
		{
			var rng = GetRandomGenerator();

			float skill = CombatBaseValueCalculator.ThrowBaseValue(attacker.Skills);
			// The check result only switches how bodyPartTargetSelector picks; the body part
			// itself always comes from the selector.
			bool attackerIntoAccount = inCombatChecker.Check(skill, pickBodyPartDifficulty, attacker.Stats, rng);

			return bodyPartTargetSelector.PickBodyPart(target, attackerIntoAccount);
		}

		public int GetBaseDamage(IWeapon thrownWeapon, ICharacter attacker)
		{
			var rng = GetRandomGenerator();

			// Damage is rolled from the thrown weapon first, then scaled by the attacker's
			// Strength.
			int dmg = DamageRoller.RollDamage(thrownWeapon, rng);

			return strengthDamageMultiplier.GetDamage(attacker.Attributes.Strength, dmg);
		}

		public bool IsGrazed(HitRoller roller, ICharacter attacker, ICharacter defender)
		{
			// With canGraze off, no hit is ever grazed, whatever the chances.
			if (!canGraze) return false;

			var skill = CombatBaseValueCalculator.ThrowBaseValue(attacker.Skills);
			// Grazing is judged on the combined hit and on-target chance, the throw skill and the
			// defender's current stance.
			var chance = OverallChanceToHit(roller, attacker);

			return grazedCalculator.IsGrazed(chance, skill, defender.Stats.Stance);
		}

		public int GrazedDamage(int fullDamage)
		{
			return grazedCalculator.GrazedDamage(fullDamage);
		}

		public CoveringArmor GetCoveringArmor(ICharacter target, BodyPartType bpTarget)
		{
			return target.CoverCalculator.CalculateCover(bpTarget, mainSettings.ArmorBypassSettings.MaxArmorCover);
		}

		public ArmorBypassData AttemptArmorBypass(float realCover, CoveringArmor coveringArmor)
		{
			// A successful bypass roll yields ArmorBypassData built with no armor; otherwise one
			// piece of the covering armor is picked as the one struck.
			return armorBypassCalculator.ArmorBypassRoll(realCover)
				? new ArmorBypassData()
				: new ArmorBypassData(coveringArmor.SelectHitArmor());
		}

		public ArmorReducedDamage FinalDamage(int baseDamage, int damageReduction, BodyPartType bpTarget)
		{
			// The body part's own DamageMultiplier is passed to the shared FinalDamage overload.
			return FinalDamage(baseDamage, damageReduction, bpTarget.DamageMultiplier);
		}

		public float CriticalChance(ICharacter attacker)
		{
			float attack = CombatBaseValueCalculator.ThrowBaseValue(attacker.Skills);

			return inCombatChecker.CheckProbability(attack, criticalDifficulty, attacker.Stats);
		}

		public bool IsCritical(HitRoller roller, ICharacter attacker)
		{
			var hitChance = OverallChanceToHit(roller, attacker);
			// Below the threshold a critical is impossible whatever the skill, and no roll is
			// made: with a threshold of 0.4, an overall chance of 0.35 returns false at once.
			if (hitChance < criticalHitChanceThreshold) return false;

			var chance = CriticalChance(attacker);

			return GetRandomGenerator().Roll(chance);
		}

		public int CriticalDamage(int damage)
		{
			// Rounds down: damage 7 with a multiplier of 1.5 gives 10.5, returned as 10.
			return Mathf.FloorToInt(damage * criticalMultiplier);
		}

		public float ShieldBrokenChance(HitRoller hitRoller, ICharacter attacker, ICharacter defender)
		{
			// A defender with no held shield has zero chance, so IsShieldBroken then rolls against
			// 0.
			if (defender.Inventory.Shield.HeldShield == null)
				return 0f;

			var roller = GetShieldBrokenRoller(hitRoller, attacker, defender);
			var overallChance = OverallChanceToHit(hitRoller, attacker);

			// InverseLerp clamps to 0..1, scaling the opposed-check chance by how well the throw
			// was aimed: with min 0.2 and full 0.6, an overall chance of 0.4 keeps half of it, 0.2
			// or less keeps nothing and 0.6 or more keeps all of it.
			var bonus = Mathf.InverseLerp(shieldBrokenMinChanceToHit, shieldBrokenFullChanceToHit, overallChance);

			return roller.Chance * bonus;
		}

		public bool IsShieldBroken(HitRoller roller, ICharacter attacker, ICharacter defender)
		{
			var chance = ShieldBrokenChance(roller, attacker, defender);

			return GetRandomGenerator().Roll(chance);
		}

		public ICharacter CheckDefenderApproach(ICharacter attacker)
		{
			// Opponents are tried from quickest to slowest, so the quickest gets the first chance
			// to reach the thrower.
			var defenders = attacker.Fighter.Side.Opponents.OrderByDescending(c => c.Attributes.Quickness);

			foreach (var defender in defenders)
			{
				OpposedCheckRoller roller = new OpposedCheckRoller(attacker, defender, (c) => c.Attributes.Quickness, inCombatChecker);
				roller.SetOpposerRebalanceFactor(defenderApproachQckFactor);

				// The first opponent whose roll fails is returned and later opponents are not
				// rolled; null means every roll succeeded or there were no opponents.
				if (!roller.Roll())
				{
					return defender;
				}
			}

			return null;
		}

		public int GetFatigueCost()
		{
			return mainSettings.FatigueCostSettings.Attack;
		}

		public float GetThrowerStanceLoss()
		{
			// A plain random value between the two settings, with no multiplier, unlike the
			// StanceLoss-based losses of the other helpers.
			var unpreparedMin = mainSettings.StanceLossSettings.UnpreparedAfterThrowMin;
			var unpreparedMax = mainSettings.StanceLossSettings.UnpreparedAfterThrowMax;
			var rng = GetRandomGenerator();

			return rng.RollInterval(unpreparedMin, unpreparedMax);
		}

		public bool FirstThrowOnTarget(ICharacter attacker)
		{
			return FirstThrowOnTarget(attacker, firstThrowOnTargetDifficultyDefault);
		}

		public bool FirstThrowOnTarget(ICharacter attacker, int firstThrowOnTargetDifficulty)
		{
			// Both skill and difficulty are divided by the divisor and squared, which widens gaps:
			// with divisor 10, skill 30 against difficulty 40 becomes 9 against 16 (gap 7); with
			// divisor 5 it becomes 36 against 64 (gap 28). Only the difficulty is rounded to an
			// int for the check.
			var skill = Mathf.Pow(CombatBaseValueCalculator.ThrowBaseValue(attacker.Skills) / firstThrowOnTargetSkillDivisor, 2);
			var difficulty = Mathf.Pow(firstThrowOnTargetDifficulty / (float)firstThrowOnTargetSkillDivisor, 2);
			Debug.Log("SKILL: " + skill);
			Debug.Log("DIFFICULTY: " + difficulty);
			Debug.Log("PROB: " + inCombatChecker.CheckProbability(skill, Mathf.RoundToInt(difficulty), attacker.Stats));

			return inCombatChecker.Check(skill, Mathf.RoundToInt(difficulty), attacker.Stats, GetRandomGenerator());
		}

		public bool FirstThrowAwful(ICharacter attacker, int difficulty)
		{
			float attack = CombatBaseValueCalculator.ThrowBaseValue(attacker.Skills);

			return nonCombatChecker.Check(attack, difficulty, attacker.Stats, GetRandomGenerator());
		}

		public FirstThrowOnTargetOutcome FirstThrowKillAttempt(ICharacter attacker, ICharacter defender, int furtherDifficultyCoefficient)
		{
			float attack = CombatBaseValueCalculator.ThrowBaseValue(attacker.Skills);
			// The kill difficulty is the defender's Shield skill raised by the caller's
			// coefficient, not the defense score used by the hit roller.
			int defence = defender.Skills.Shield + furtherDifficultyCoefficient;
			var hitRoller = MakeHitRoller(attacker, defender);
			var overallChance = OverallChanceToHit(hitRoller, attacker);
			Debug.Log("First Throw - Chance to overcome defense: " + hitRoller.Chance);
			Debug.Log("First Throw - Overall chance to hit: " + overallChance);

			// Outcomes are tried from worst to mildest for the defender, each with a fresh roll; a
			// kill also needs the overall chance to clear criticalHitChanceThreshold.
			if (overallChance >= criticalHitChanceThreshold && inCombatChecker.Check(attack, defence, attacker.Stats, GetRandomGenerator()))
				return FirstThrowOnTargetOutcome.Killed;

			// Midpoint of defence and plain Shield skill, using integer division: Shield 10 and
			// coefficient 6 give defence 16 and defCap 13, so this check is easier than the kill
			// check whenever the coefficient is positive.
			int defCap = (defence + defender.Skills.Shield) / 2;
			if (inCombatChecker.Check(attack, defCap, attacker.Stats, GetRandomGenerator()))
				return FirstThrowOnTargetOutcome.Wounded;

			// A shield break is rolled only when both checks fail, and it has zero chance against
			// a defender without a shield.
			if (IsShieldBroken(hitRoller, attacker, defender))
				return FirstThrowOnTargetOutcome.ShieldBroken;

			return FirstThrowOnTargetOutcome.Nothing;
		}

		public bool FirstThrowHighProfileSpot(ICharacter attacker, int spotDifficulty)
		{
			var rng = GetRandomGenerator();
			// Spotting is checked on the Awareness attribute, not throwing skill.
			var spotAttempt = inCombatChecker.Check(attacker.Attributes.Awareness, spotDifficulty, attacker.Stats, rng);

			return spotAttempt;
		}

		private OpposedCheckRoller GetShieldBrokenRoller(HitRoller roller, ICharacter attacker, ICharacter defender)
		{
			// Each side's value is a weighted average of a skill and an attribute: with a
			// coefficient of 3, Javelin 10 and Strength 7 give (30 + 7) / 4 = 9.25, the cast
			// making the division floating-point. The defender value does the same with the
			// defender's Shield skill and Awareness.
			System.Func<ICharacter, float> attackerReference = (c) => (float)(c.Skills.Javelin * shieldBrokenJavelinCoeff + c.Attributes.Strength) / (shieldBrokenJavelinCoeff + 1);
			System.Func<ICharacter, float> defenderReference = (c) => (float)(defender.Skills.Shield * shieldBrokenShieldCoeff + defender.Attributes.Awareness) / (shieldBrokenShieldCoeff + 1);

			var breakCheck = new OpposedCheckRoller(attacker, defender, attackerReference, defenderReference, inCombatChecker);
			breakCheck.SetOpposerRebalanceFactor(shieldBrokenDefenderFactor);

			return breakCheck;
		}

		private float OverallChanceToHit(HitRoller roller, ICharacter attacker)
		{
			// Chance to beat the defense times chance to reach the target: 0.6 and 0.5 give 0.3.
			// The on-target chance is recomputed on each call.
			var result = roller.Chance * ThrowOnTargetChance(attacker);

			return result;
		}

		protected override void OnValidate()
		{
			base.OnValidate();
		}
	}
}
