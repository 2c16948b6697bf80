/*
 * Maps a mood value to its tier, which supplies the tier's check coefficient and its description
 * as localized by the given translator.
 */
using System.Collections.Generic;
using System.Linq;
using Vellezo.Rlcs.Interface.Localization;
using UnityEngine;

namespace Vellezo.Rlcs.Characters.Stats
{
    /// <summary>
    /// Mood tiers: the coefficient each gives to checks, and its description.
    /// </summary>
    [CreateAssetMenu(fileName = "MoodController", menuName = "Rlcs/Single/Character/Stats/Mood")]
    public class MoodController : ScriptableObject
    {
        [SerializeField, Tooltip("Each tier applies from its level up to the next tier's level")]
        private List<StatTier> moodTiers;

        public float GetMoodCoefficient(int mood)
        {
            return GetMoodTier(mood).Modifier;
        }

        public string GetMoodDescription(int mood, ILocalizer translator)
        {
            return GetMoodTier(mood).GetLocalizedDescription(translator);
        }

        private StatTier GetMoodTier(int mood)
        {
            // Picks the highest tier whose level does not exceed mood, or the lowest tier for a
            // mood under every level. For example, tiers at -5, 0 and 5 give mood -7 the tier at
            // -5 and mood 3 the tier at 0. First throws on an empty list.
            return moodTiers.Where(tier => tier.Level <= mood).OrderByDescending(tier => tier.Level).FirstOrDefault()
                ?? moodTiers.OrderBy(tier => tier.Level).First();
        }

        private void OnValidate()
        {
        }
    }
}
