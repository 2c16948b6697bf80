/*
 * Decides, each time it is asked, whether one configured opinion incident fires for the player.
 * The player's rank must satisfy the requirement, the chosen opinion score must pass the evaluator
 * against the threshold, and a roll then succeeds with a chance scaled by how far that score is
 * from zero. On success it returns the incident, otherwise null.
 */
using System;
using Vellezo.Rlcs.Characters.Relationships;
using Vellezo.Rlcs.Common.Evaluators;
using Vellezo.Rlcs.Rng;
using Debug = UnityEngine.Debug;
using Mathf = UnityEngine.Mathf;
using UnityEngine;

namespace Vellezo.Rlcs.Lull.Happenings.OpinionBased
{
    /// <summary>
    /// Decides whether an OpinionIncident should happen and based on the baseline opinion, the opinion incident
    /// can have more or less frequency to happen.
    /// </summary>
    [CreateAssetMenu(fileName = "OpinionIncidentFilter", menuName = "Rlcs/Happenings/OpinionIncident/Filter")]
    public class OpinionIncidentFilter : ScriptableObject
    {
        [SerializeField, Range(0, 1),
         Tooltip(
             "Basic probability coefficient of this incident appening at each turn. The real probability will depend on the opinion score, too")]
        private float frequency;

        [SerializeField, Tooltip("Evaluates the opinion score either as a positive or negative requirement")]
        private ScoreEvaluator opinionEvaluator;

        [SerializeField] private OpinionType opinionType;

        [SerializeField,
         Tooltip(
             "Depending on reqType, this is the opinion value starting from which the incident can happen")]
        private int opinionThreshold;

        [SerializeField] private RankRequirement rank;

        [SerializeField] private OpinionIncident incident;

        /// <summary>
        /// Returns null when the rank check or opinion check fails or when the roll misses; the
        /// selector treats null as no incident.
        /// </summary>
        public OpinionIncident TryToSelect(int playerRank, Opinions playerOpinions,
            IRandom random)
        {
            if (!rank.IsSatisfied(playerRank))
                return null;

            var currentOpinion = ReadOpinion(playerOpinions);
            if (!opinionEvaluator.EvaluateScore(currentOpinion, opinionThreshold))
                return null;

            Debug.Log("Opinion Incident Filter " + name + " Chance: " +
                      frequency * ((float) Mathf.Abs(currentOpinion) / Opinion.Max));

            // Chance is frequency × |opinion| / Opinion.Max, so strong opinions in either
            // direction make the incident likelier: frequency 0.5 with score -40 and a max of 100
            // gives 0.5 × 0.4 = 0.2. The float cast keeps the division from truncating to 0 for
            // any score below the max.
            if (random.Roll(frequency * ((float) Mathf.Abs(currentOpinion) / Opinion.Max)))
                return incident;

            return null;
        }

        private int ReadOpinion(Opinions opinions)
        {
            // Maps the configured opinion type to the matching score; a value outside the three
            // handled cases throws.
            switch (opinionType)
            {
                case OpinionType.Comrades:
                    return opinions.Comrades.Score;
                case OpinionType.Superior:
                    return opinions.Superior.Score;
                case OpinionType.Commander:
                    return opinions.Commander.Score;
                default:
                    throw new ArgumentOutOfRangeException("Unknown opinion type in opinion incident filter");
            }
        }

        private void OnValidate()
        {
        }
    }
}
