/*
 * Configured rules for the wimpy penalty. GetWimpyCoefficient moves an accumulated coefficient by
 * an amount chosen from the current attitude and clamps it to the configured range. At turn end
 * the caller checks IsMoodLossAppliable and then HasMoodLoss, whose chance grows with the square
 * of the coefficient's share of the maximum.
 */
using Vellezo.Rlcs.Characters;
using Vellezo.Rlcs.Characters.Stats;
using Vellezo.Rlcs.Rng;
using UnityEngine;

namespace Vellezo.Rlcs.Combat.Fighters.Wimpy
{
    public class WimpySettings : ScriptableObject
    {
        [SerializeField]
        [Tooltip("Wimpy coefficient accumulated when being very defensive")]
        private int veryDefensiveCoefficient;
        [SerializeField]
        [Tooltip("Wimpy coefficient accumulated when being moderately defensive")]
        private int defensiveCoefficient;
        [SerializeField]
        [Tooltip("Wimpy coefficient accumulated when attitude is perfectly balanced")]
        private int normalCoefficient;
        [SerializeField]
        [Tooltip("Wimpy coefficient accumulated when being aggressive")]
        private int aggressiveCoefficient;
        [SerializeField]
        [Tooltip("Wimpy coefficient accumulated when being very aggressive")]
        private int veryAggressiveCoefficient;

        [Space(10f)]
        [SerializeField]
        [Tooltip("Minimum wimpy coefficient accumulated score")]
        private int minCoefficient;
        [SerializeField]
        [Tooltip("Maximum wimpy coefficient accumulated score")]
        private int maxCoefficient;

        [Space(10f)]
        [SerializeField]
        [Tooltip("The wimpy coefficient must be at least equal to this value to apply the penalty")]
        private int penaltyWimpyCoefficient;
        [SerializeField]
        [Tooltip("Mood loss when being too defensive")]
        private int moodPenalty;

        [Space(10f)]
        [SerializeField]
        [Tooltip("Combat log message when the wimpy penalty happens")]
        private string logMessage;

        public int MoodPenalty { get { return moodPenalty; } }

        /// <summary>
        /// The accumulated coefficient starts from the range minimum.
        /// </summary>
        public int InitialWimpyCoefficient { get { return minCoefficient; } }

        public int GetWimpyCoefficient(float currentAttitude, int currentWimpyCoefficient)
        {
            int variation = GetCoefficientVariation(currentAttitude);
            // Example with min 0 and max 10: a coefficient of 9 with a variation of 3 yields 12,
            // which is clamped to 10; a sum below 0 is clamped up to 0.
            return Mathf.Clamp(currentWimpyCoefficient + variation, minCoefficient, maxCoefficient);
        }

        public bool IsMoodLossAppliable(float currentAttitude, int currentWimpyCoefficient)
        {
            // True only for a clearly negative attitude together with a coefficient at or above
            // the penalty threshold. An attitude of exactly or about zero never qualifies.
            return currentAttitude < 0f && !Mathf.Approximately(currentAttitude, 0f) && !(currentWimpyCoefficient < penaltyWimpyCoefficient);
        }

        public bool HasMoodLoss(int currentWimpyCoefficient, IRandom random)
        {
            return random.Roll(WimpyChance(currentWimpyCoefficient));
        }

        public WimpyMessage MakeWimpyMessage(ICharacter character)
        {
            return new WimpyMessage(logMessage, character);
        }

        private int GetCoefficientVariation(float currentAttitude)
        {
            // Checked in this order: about zero first, then about plus or minus 0.5 for the very
            // aggressive and very defensive values, then the sign. Any other positive value, such
            // as 0.3, counts as aggressive, and any other negative one as defensive.
            if (Mathf.Approximately(currentAttitude, 0f)) { return normalCoefficient; }

            if (Mathf.Approximately(currentAttitude, 0.5f)) { return veryAggressiveCoefficient; }

            if (Mathf.Approximately(currentAttitude, -0.5f)) { return veryDefensiveCoefficient; }

            if (currentAttitude > 0f) { return aggressiveCoefficient; }
            
            return defensiveCoefficient;
        }

        private float WimpyChance(int currentWimpyCoefficient)
        {
            // The cast avoids integer division, which would give 0 for any coefficient below the
            // maximum. Example: coefficient 5 with maximum 10 gives 0.5 squared, which is 0.25.
            return Mathf.Pow((float)currentWimpyCoefficient / maxCoefficient, 2f);
        }

        private void OnValidate()
        {
            
        }
    }
}
