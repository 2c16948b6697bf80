using System.Collections.Generic;
using System.Linq;
using Vellezo.Rlcs.Characters;
using Vellezo.Rlcs.Rng;
using Vellezo.Rlcs.Utils;
using UnityEngine;

namespace Vellezo.Rlcs.Lull.Happenings
{
    /// <summary>
    /// Manages the narratives and dialogues that the player will encounter during her free time
    /// </summary>
    [CreateAssetMenu(fileName = "RandomHappeningSelector", menuName = "Rlcs/Happenings/RandomSelector")]
    public class RandomHappeningSelector : ScriptableObject
    {
        [SerializeField,
         Tooltip("Available Groups of Happenings")]
        private RandomHappeningCluster[] randomHappeningClusters;

        [SerializeField,
         Tooltip("Fixed turn happenings. Happenings with fixed turn will *always* happen, no matter if they are repeatable or not. The only exception being the rank requirement. If the rank requirement is not met, a random happening will be played in place of the fixed turn happening.")]
        private TurnHappening[] fixedTurnHappenings;

        [SerializeField, Space(10)] private TurnSelector turnSelector;
        [SerializeField, Space(10)] private List<ForbiddenHappeningTurnInterval> forbiddenTurnIntervals;

        /// <summary>
        /// Selects the turns on which a narrative will occur
        /// </summary>
        /// <param name="alreadyBooked">Array or turns that are already booked by other events</param>
        /// <returns>array of selected turns</returns>
        public int[] SelectTurns(int lowerBound, int upperBound, int[] alreadyBooked)
        {
            ICollection<int> alreadyOwn = new List<int>();

            // Fixed turns are reserved even when they collide with a booked turn. The collision
            // only logs a warning.
            foreach (var fixedTurnHappening in fixedTurnHappenings)
            {
                alreadyOwn.Add(fixedTurnHappening.Turn);
                if (alreadyBooked.Contains(fixedTurnHappening.Turn))
                {
                    Debug.LogWarning("A fixed turn happening happens during a forbidden turn. " +
                                     "This is allowed, but might imply a mistake.");
                }
            }

            // The returned array holds the fixed turns as well as the randomly selected ones.
            return turnSelector.SelectTurns(lowerBound, upperBound, alreadyBooked, alreadyOwn);
        }

        /// <summary>
        /// Picks one happening
        /// </summary>
        /// <param name="currentTurn">Turn at which the happening needs to happen</param>
        /// <param name="isCold">Indicates if it is cold season</param>
        /// <param name="player">The player receiving the narrative</param>
        /// <returns>an Happening</returns>
        public Happening PickHappening(int currentTurn, bool isCold, IPlayer player)
        {
            // The first fixed happening for this turn that passes its rank and CanHappen checks
            // wins, and its use history is not consulted. If none qualifies, a random happening
            // takes the slot.
            var fixedTurnHappening = fixedTurnHappenings.FirstOrDefault(fth =>
                fth.Turn == currentTurn && fth.Happening.Rank.IsSatisfied(player.Rank.CurrentRank) &&
                fth.Happening.CanHappen())?.Happening;

            if (fixedTurnHappening != null) return fixedTurnHappening;

            // Candidates are pooled across all clusters. Each must pass rank, season and
            // CanHappen, and must still be eligible in the player's used-happening history.
            var happenings = randomHappeningClusters
                .SelectMany(rhb => rhb.Happenings)
                .Where(h => h.Rank.IsSatisfied(player.Rank.CurrentRank) 
                            && h.IsRightSeason(isCold)
                            && h.CanHappen()
                            && player.UsedHappenings.IsEligible(h.ConversationName))
                .ToArray();
            return RandomPicker.PickOne(happenings, RandomLocator.RandomGenerator);
        }

        public int[] GetForbiddenTurns()
        {
            var forbiddenTurns = new List<int>();
            foreach (ForbiddenHappeningTurnInterval eft in forbiddenTurnIntervals)
            {
                // Bounds are inclusive, so an interval from 5 to 7 yields 5, 6 and 7. A final turn
                // below initial minus one makes the count negative and Range throws. Overlapping
                // intervals produce duplicate turns.
                forbiddenTurns.AddRange(Enumerable.Range(eft.InitialForbiddenTurn,
                    eft.FinalForbiddenTurn + 1 - eft.InitialForbiddenTurn));
            }

            return forbiddenTurns.ToArray();
        }

        private void OnValidate()
        {
        }
    }
}
