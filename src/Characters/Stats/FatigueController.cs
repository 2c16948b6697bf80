/*
 * Maps a fatigue level to the check coefficient of the tier that level falls in.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Vellezo.Rlcs.Characters.Stats
{
    /// <summary>
    /// Fatigue tiers: the coefficient each fatigue level gives to checks.
    /// </summary>
    [CreateAssetMenu(fileName = "FatigueController", menuName = "Rlcs/Single/Character/Stats/Fatigue")]
    public class FatigueController : ScriptableObject
    {
        [SerializeField, Tooltip("Each tier applies from its fatigue level up to the next tier's level")]
        private List<StatTier> fatigueTiers;

        public float GetFatigueCoefficient(int fatigueLevel)
        {
            // Takes the highest tier whose level is at or below the given level, or the lowest
            // tier when the level is below all of them. For example, tiers at 0, 3 and 6 give
            // level 4 the tier at 3. An empty list makes First throw.
            StatTier fatigueTier = fatigueTiers.Where(tier => tier.Level <= fatigueLevel).OrderByDescending(tier => tier.Level).FirstOrDefault()
                ?? fatigueTiers.OrderBy(tier => tier.Level).First();
            return fatigueTier.Modifier;
        }

        private void OnValidate()
        {
        }
    }
}
