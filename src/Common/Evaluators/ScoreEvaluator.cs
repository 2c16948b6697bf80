using UnityEngine;

namespace Vellezo.Rlcs.Common.Evaluators
{
    /// <summary>
    /// Evaluates a score against a threshold, either as a positive or as a negative requirement
    /// </summary>
    [CreateAssetMenu(fileName = "ScoreEvaluator", menuName = "Rlcs/Common/ScoreEvaluator")]
    public class ScoreEvaluator : ScriptableObject
    {
        [SerializeField, Tooltip("Positive: the score must reach the threshold. Negative: the score must be at the threshold or below it")]
        private bool positiveRequirement = true;

        public bool EvaluateScore(int score, int threshold)
        {
            // Both sides include the threshold. With a threshold of 5, a score of 5 passes either
            // way, while 6 passes only a positive requirement.
            return positiveRequirement ? score >= threshold : score <= threshold;
        }
    }
}
