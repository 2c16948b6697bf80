using System.Collections.Generic;
using System.Linq;
using Vellezo.Rlcs.Rng;
using UnityEngine;

namespace Vellezo.Rlcs.Lull.Happenings
{
    /// <summary>
    /// Models a set of turns at which a random happening will potentially happen.
    /// </summary>
    [CreateAssetMenu(fileName = "TurnSelector", menuName = "Rlcs/Happenings/TurnSelector")]
    public class TurnSelector : ScriptableObject
    {
        [SerializeField, Tooltip("Minimum number of randomly selected happenings during this phase. Happenings of fixed turns are not counted")]
        private int minHappenings;
        
        [SerializeField, 
         Tooltip("Maximum number of randomly selected happenings during this phase. Happenings of fixed turns are not counted")]
        private int maxHappenings;
        
        [SerializeField,
         Tooltip("The lower this number, the more frequently an extra happening will happen on top of minHappenings"),
         Range(1, 20)]
        private int extraHappeningRarity;

        public int MaxHappenings => maxHappenings;

        /// <summary>
        /// Selects which turns will potentially have an happening
        /// </summary>
        /// <param name="lowerBound">The first turn where a random happening can happen</param>
        /// <param name="upperBound">The last turn where a random happening can happen</param>
        /// <param name="alreadyBooked">Turns where no random happening can happen</param>
        /// <param name="alreadyOwn">Turns already selected for having a fixed happening</param>
        /// <returns>An array representing the turns important for this phase</returns>
        public int[] SelectTurns(int lowerBound, int upperBound, int[] alreadyBooked, ICollection<int> alreadyOwn)
        {
            IRandom randomGenerator = RandomLocator.RandomGenerator;

            var extraHappenings = HappeningsNumber(randomGenerator);
            Debug.Log("Selected happenings: " + extraHappenings);

            // Example: bounds 10 and 20 with 2 booked and 3 owned turns give 20 - 10 - 5 = 5
            // available.
            var availableTurns = upperBound - lowerBound -
                                 (alreadyBooked.Length + alreadyOwn.Count);
            Debug.Log("Available Selectable turns: " + availableTurns);
            
            // Caps the random count at the free-turn estimate.
            extraHappenings = Mathf.Min(extraHappenings, availableTurns);

            for (var i = 0; i < extraHappenings; i++)
            {
                var randomTurn = GetRandomTurn(lowerBound, upperBound, randomGenerator);
                // Rerolls until the turn is neither booked nor already owned, so every added turn
                // is distinct.
                while (alreadyOwn.Contains(randomTurn) || alreadyBooked.Contains(randomTurn)) 
                    randomTurn = GetRandomTurn(lowerBound, upperBound, randomGenerator);
                alreadyOwn.Add(randomTurn);
            }
            
            return alreadyOwn.ToArray();
        }

        /// <summary>
        /// Selects a random turn in the given range using the given generator
        /// </summary>
        private int GetRandomTurn(int lowerBound, int upperBound, IRandom random)
        {
            return random.RollInterval(lowerBound, upperBound);
        }

        /// <summary>
        /// Decides the number of happenings based on rarity.
        /// </summary>
        private int HappeningsNumber(IRandom random)
        {
            int happeningsNumber;
            // Starts at minHappenings and adds one for each successful RollOneToN roll. It stops
            // at the first failed roll or at MaxHappenings. If minHappenings is not below
            // MaxHappenings, it is returned unchanged.
            for (happeningsNumber = minHappenings; happeningsNumber < MaxHappenings; happeningsNumber++)
            {
                if (!random.RollOneToN(extraHappeningRarity))
                    break;
            }

            return happeningsNumber;
        }
    }
}
