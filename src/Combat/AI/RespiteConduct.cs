/*
 * Decides whether a fighter may rest and how much the AI wants to. CanRespite is a yes/no gate
 * based on fatigue and opponents' stance. GetWeight starts from a weight that grows with the
 * number of actions since the last respite. It then raises that weight when the fighter is more
 * tired than every opponent, and lowers it after recent respites.
 */
using System.Linq;
using Vellezo.Rlcs.Characters;
using UnityEngine;

namespace Vellezo.Rlcs.Combat.AI {
    /// <summary>
    /// Scriptable: Conduct relative to the use of respite actions
    /// </summary>
    [CreateAssetMenu(fileName = "RespiteConduct", menuName = "Rlcs/Combat/AI/RespiteConduct")]
    public class RespiteConduct : ScriptableObject {
        [SerializeField, Tooltip("When fatigue is below this percentage of total endurance, a respite action will not be chosen when enemies are present")]
        private float fatigueEnduranceThreshold;

        [SerializeField, Tooltip("Minimum weight of the Respite action")]
        private float minWeight;
        [SerializeField, Tooltip("Maximum weight of the Respite action")]
        private float maxWeight;
        [SerializeField, Tooltip("Apply maximum weight when a fighter has not respited for this number of actions or more")]
        private float maxConsecutiveNoRespite;

        [SerializeField, Tooltip("This values, divided by the number of consecutive respites, multiplies the weight of this action")]
        private float tooManyRespitesWeightFactor;
        [SerializeField, Tooltip("AI won't consider itself at a disadvantage it's fatigue is above this threshold")]
        private float fatigueDisadvantageTolerance;
        [SerializeField, Tooltip("The weight of this action is multiplied by this value if the AI considers itself at a disadvantage")]
        private float disadvantageWeightMultiplier;


        public bool CanRespite(ICharacter performer) {
            if (IsFatiguedEnough(performer, fatigueEnduranceThreshold)) {
                // Requires enough fatigue and then either no opponents or every opponent at cap
                // stance; the double negation means "no opponent below cap".
                return performer.Fighter.Side.Opponents.Count == 0 || !performer.Fighter.Side.Opponents.Any(o => !o.Stats.IsAtCapStance());
            } else {
                return false;
            }
        }

        public float GetWeight(ICharacter performer) {
            int noRespite = performer.Fighter.RespiteCounter.ConsecutiveNoRespites;
            // Lerp clamps its factor to 0 to 1, so counts at or past maxConsecutiveNoRespite give
            // maxWeight. Example: min 1, max 5, limit 4 and 2 actions without respite give 3.
            float weight = Mathf.Lerp(minWeight, maxWeight, noRespite / maxConsecutiveNoRespite);

            //if player is at a disadvantage due to fatigue
            if (IsFatiguedEnough(performer, fatigueDisadvantageTolerance) && performer.Fighter.Side.Opponents.Count > 0) {
                float ownFatigueTolerance = (float) performer.Stats.Fatigue / performer.Stats.GetFatigueLevelSize();
                // The fighter counts as disadvantaged when no opponent has a strictly higher
                // fatigue ratio, so a tie still applies the multiplier.
                if (!performer.Fighter.Side.Opponents.Any(o => o.Stats.Fatigue / (float) o.Stats.GetFatigueLevelSize() > ownFatigueTolerance)) {
                    weight *= disadvantageWeightMultiplier;
                }
            }

            if (performer.Fighter.RespiteCounter.RecentRespitesInfluence > 0) {
                // Example: factor 1 with influence 2 halves the weight, while influence 0.5
                // doubles it.
                weight *= tooManyRespitesWeightFactor / performer.Fighter.RespiteCounter.RecentRespitesInfluence;
            }

            return weight;
        }

        private bool IsFatiguedEnough(ICharacter performer, float threshold) {
            // The threshold is a fraction of Endurance. Example: fatigue 30 with endurance 50 and
            // threshold 0.5 compares 30 > 25, which is true.
            return performer.Stats.Fatigue > performer.Attributes.Endurance * threshold;
        }

        private void OnValidate() {
        }
    }
}
