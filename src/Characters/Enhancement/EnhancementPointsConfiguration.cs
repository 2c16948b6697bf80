/*
 * Editor asset holding three read-only multipliers which, per their tooltips, turn Hall of Fame
 * scores into enhancement points. One applies to the top score, and a minimum and a maximum apply
 * to the average score. The class only stores these values and does no calculation itself.
 */
using UnityEngine;

namespace Vellezo.Rlcs.Characters.Enhancement
{
    public class EnhancementPointsConfiguration : ScriptableObject
    {
        [Tooltip("Multiplier for the best Hall of Fame score")]
        [SerializeField] private float topScoreMultiplier;

        [Tooltip("Minimum multiplier for the average Hall of Fame score")]
        [SerializeField] private float averageScoreMinMultiplier;

        [Tooltip("Maximum multiplier for the average Hall of Fame score")]
        [SerializeField] private float averageScoreMaxMultiplier;

        public float TopScoreMultiplier
        {
            get => topScoreMultiplier;
        }

        public float AverageScoreMinMultiplier
        {
            get => averageScoreMinMultiplier;
        }

        public float AverageScoreMaxMultiplier
        {
            get => averageScoreMaxMultiplier;
        }

        private void OnValidate()
        {
        }
    }
}
