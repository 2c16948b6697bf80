/*
 * Asset that rolls an item quality around its base value, with the improvement chances scaled by
 * the player's intellect and awareness.
 */
using Vellezo.Rlcs.Characters.Attributes;
using Vellezo.Rlcs.Rng;
using UnityEngine;

namespace Vellezo.Rlcs.Equipment.Generators
{
    [CreateAssetMenu(fileName = "QualityGenerator", menuName = "Rlcs/Equipment/Generators/Quality")]
    public class QualityGenerator : ScriptableObject
    {
        [SerializeField]
        [Tooltip("Chance of creating an item of above average quality")]
        private float goodQualityChance;
        [SerializeField]
        [Tooltip("Chance of creating an item of less than average quality")]
        private float badQualityChance;
        [SerializeField]
        [Tooltip("Chance of creating an item of superior quality (at least one step above \"better than average\")")]
        private float aboveGoodChance;
        [SerializeField]
        private int maxQuality;
        [SerializeField]
        private int awaWeight;
        [SerializeField]
        private int intWeight;

        public int MakeQuality(int baseItemQuality, IAttributeSet playerAttrs, IRandom random)
        {
            int result = baseItemQuality;
            // The integer weighted sum is divided by 100. For example, intellect 12 with weight 5
            // and awareness 8 with weight 5 gives (60 + 40) / 100 = 1.0, which leaves both good
            // chances as set.
            float attrsBonus = ((playerAttrs.Intellect * intWeight) + (playerAttrs.AwarenessPlain * awaWeight)) / 100.0f;
            float actualGoodQualityChance = goodQualityChance * attrsBonus;
            if (random.Roll(actualGoodQualityChance))
            {
                result++;
                float actualAboveGoodChance = aboveGoodChance * attrsBonus;
                // maxQuality caps only these extra steps. The first improvement above is added
                // even at the cap, and each chance here is rolled before the cap is checked.
                while(random.Roll(actualAboveGoodChance) && result < maxQuality)
                {
                    result++;
                }
            }
            else if (random.Roll(badQualityChance))
            {
                // Reached only after the good roll fails; badQualityChance is not scaled by
                // attributes.
                result--;
            }
            return result;
        }
	}
}
