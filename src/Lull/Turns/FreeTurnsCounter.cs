/*
 * Counts how many turns are left, starting from the next turn, before either the lull ends or the
 * earliest upcoming allocated turn in any container is reached.
 */
using System.Collections.Generic;
using System.Linq;

using UnityEngine;
namespace Vellezo.Rlcs.Lull.Turns
{
    public class FreeTurnsCounter
    {
        private int totalTurns;
        private int nextTurn;

        public FreeTurnsCounter(int totalTurns, int currentTurn)
        {
            this.totalTurns = totalTurns;
            nextTurn = currentTurn + 1;
        }

        public int NumberOfFreeTurns(IEnumerable<int[]> allocatedTurnsContainers)
        {
            int freeTurns = totalTurns - nextTurn;
            if (freeTurns > 0)
            {
                foreach (var container in allocatedTurnsContainers)
                {
                    freeTurns = DetermineFreeTurns(freeTurns, container);
                }
            }
            return freeTurns;

        }

        /// <summary>
        /// Example: total 10 and current 3 give nextTurn 4 and 6 free turns. A container {2, 7, 9}
        /// has 7 as its earliest turn at or after 4, so the result drops to 3. A container that has
        /// no such turn, or is empty, leaves the count unchanged.
        /// </summary>
        private int DetermineFreeTurns(int currentFreeTurns, int[] allocatedTurns)
        {
            if (allocatedTurns.Any(t => t >= nextTurn))
            {
                currentFreeTurns = Mathf.Min(allocatedTurns.Where(t => t >= nextTurn).Min() - nextTurn,
                                      currentFreeTurns);
            }
            return currentFreeTurns;
        }
    }
}
