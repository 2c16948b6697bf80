/*
 * Chooses which opponent to attack by a weighted random draw. Each opponent gets a weight that is
 * the inverse of its defense strength, where strength is health times defense base times stance,
 * so weaker defenders are likelier picks. Opponents whose strength is zero take priority over
 * everyone else. In either group, candidates far below the best weight are filtered out before
 * ProportionValue.ChooseByRandom draws from the rest.
 */
using System.Collections.Generic;
using System.Linq;
using Vellezo.Rlcs.Characters;
using Vellezo.Rlcs.Combat.ScoreCalculators;
using Vellezo.Rlcs.Combat.Settings;
using Vellezo.Rlcs.Rng;
using Vellezo.Rlcs.Utils;
using UnityEngine;

namespace Vellezo.Rlcs.Combat.AI {
    /// <summary>
    /// Scriptable: Conduct towards chances of successfully targetting an opponent
    /// </summary>
    [CreateAssetMenu(fileName = "OpponentChoiceConduct", menuName = "Rlcs/Combat/AI/OpponentChoiceConduct")]
    public class OpponentChoiceConduct : ScriptableObject {
        [SerializeField]
        private CharacterLimitsSettings charLimitsSettings;

        [SerializeField, Tooltip("All the potential targets whose weight is less than this proportion of the highest weight, will be discarded")]
        private float discardProportionThreshold;

        /// <summary>
        /// Select a target from the set of opponents
        /// </summary>
        public ICharacter SelectTarget(ICollection<ICharacter> opponents, IRandom random) {
            // A lone opponent is returned without computing defense or using the random source. An
            // empty collection skips the loop, leaves both lists empty and returns null.
            if(opponents.Count == 1) {
                return opponents.First();
            }

            //makes ProportionValue collection with associated proportions
            var vulnerable = new List<ProportionValue<ICharacter>>();
            var invulnerable = new List<ProportionValue<ICharacter>>();
            foreach (ICharacter opp in opponents) {
                int health = opp.Stats.Health;
                float defenseBase = CombatBaseValueCalculator.DefenseBaseValue(opp.Fighter, opp.Attributes, opp.Skills, opp.Inventory, charLimitsSettings.MaxValue);
                // Example: health 20, defense base 0.5 and stance 0.4 give strength 4, so the
                // weight is 0.25.
                float defenseStrength = health * defenseBase * opp.Stats.Stance;
                if (defenseStrength == 0) {
                    invulnerable.Add(ProportionValue.Create(1f / health, opp));
                } else if(invulnerable.Count == 0) {
                    vulnerable.Add(ProportionValue.Create(1f / defenseStrength, opp));
                }
            }

            if (invulnerable.Count > 0) {
                return ProportionValue.ChooseByRandom(FilterUnfit(invulnerable), random).Value;
            } else if (vulnerable.Count > 0) {
                return ProportionValue.ChooseByRandom(FilterUnfit(vulnerable), random).Value;
            } else {
                return null;
            }
        }

        private IEnumerable<ProportionValue<ICharacter>> FilterUnfit(ICollection<ProportionValue<ICharacter>> canditates) {
            // Only called with a non-empty list, which Max requires. Example: weights 0.5, 0.2 and
            // 0.1 with threshold 0.3 give a cutoff of 0.15, keeping 0.5 and 0.2.
            float threshold = canditates.Max(pv => pv.Proportion) * discardProportionThreshold;
            return canditates.Where(pv => pv.Proportion >= threshold);
        }

        private void OnValidate() {
        }
    }
}
