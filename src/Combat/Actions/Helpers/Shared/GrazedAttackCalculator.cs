/*
 * Decides whether a hit counts as a graze and scales graze damage. IsGrazed lowers a threshold by
 * the attack base above skillThreshold, scales it by the defender stance, and reports a graze when
 * the chance to hit is at or under it. Every IsGrazed call logs its intermediate values to the
 * Unity console.
 */
using UnityEngine;

#pragma warning disable 649
namespace Vellezo.Rlcs.Combat.Actions.Helpers.Shared
{
    public class GrazedAttackCalculator : ScriptableObject
    {
        [SerializeField] [Tooltip("Below this chance to hit, it is always a graze attack (short of reductions because of weapon skill")] private float lowerBoundChance;
        [SerializeField] [Tooltip("Above this weapon skill level, the occurrence of a graze attack is reduced")] private float skillThreshold;
        [SerializeField] [Tooltip("For each skill point above the threshold, the lowerBoundChance is reduced by this value")] private float skillStepLowerBound;
        [SerializeField] private float grazedDamageMultiplier;

        public bool IsGrazed(float chanceToHit, float attackBase, float defenderStance)
        {
            Debug.Log("CHANCE TO HIT: " + chanceToHit);
            float skillAboveThreshold = attackBase - skillThreshold;
            Debug.Log("Skill above threshold: " + skillAboveThreshold);
            float skillLowerBoundReduction = 0;
            if (skillAboveThreshold > 0)
            {
                skillLowerBoundReduction = skillAboveThreshold * skillStepLowerBound;
            }

            // The threshold is floored at 0 before stance scaling: lowerBoundChance 0.3,
            // skillThreshold 10, step 0.02 and attackBase 15 give 0.3 - 0.1 = 0.2, and stance 0.5
            // then makes it 0.1.
            float lowerBoundModBySkill = Mathf.Max(0, lowerBoundChance - skillLowerBoundReduction);
            Debug.Log("Skill mod lower bound: " + lowerBoundModBySkill);
            lowerBoundModBySkill *= defenderStance;
            Debug.Log("Def stance mod lower bound: " + lowerBoundModBySkill);
            if (chanceToHit <= lowerBoundModBySkill)
            {
                Debug.Log("Grazed 100%");
                return true;
            }

            return false;
        }

        public int GrazedDamage(int fullDamage)
        {
            // Rounds down, so fullDamage 5 with multiplier 0.5 yields 2.
            return Mathf.FloorToInt(((float) fullDamage) * grazedDamageMultiplier);
        }

        private void OnValidate()
        {
        }
    }
}
