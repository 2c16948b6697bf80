/*
 * Asset that may raise one armor cover slot by random improvement, capped at maxValue.
 */
using Vellezo.Rlcs.Rng;
using UnityEngine;
using UnityEngine.Serialization;

namespace Vellezo.Rlcs.Equipment.Generators
{
    [CreateAssetMenu(fileName = "CoverGenerator", menuName = "Rlcs/Equipment/Generators/Cover")]
    public class CoverGenerator : ScriptableObject
    {
        [SerializeField][FormerlySerializedAs("maxIncrease")]
        private int maxValue;
        [SerializeField]
        [Tooltip("The higher this value, the rarer an improvement over the baseValue will be")]
        private int improvementRarity;
        [SerializeField][FormerlySerializedAs("baseValue")]
        [Tooltip("If the improvement is successful, the cover will be immediately increased by this value")]
        private int baseIncrease;
        [SerializeField]
        [Tooltip("If the improvement is successful, a random number between 1 and this value will be added to baseIncrease. " +
            "If stepImprovement value is rolled, another roll will be made and added, and so on until reaching maxValue")]
        private int stepImprovement;

        /// <summary>
        /// A maxValue of 0 or less returns the value untouched. After a successful
        /// RollOneToN(improvementRarity), the value gains baseIncrease. Steps from 1 to
        /// stepImprovement are then rolled and added, repeating only while a step equals
        /// stepImprovement and the cap is not reached. Example with value 2, baseIncrease 1,
        /// stepImprovement 3 and maxValue 10: the value becomes 3, a roll of 3 gives 6 and repeats,
        /// then a roll of 2 gives 8 and stops.
        /// </summary>
        public int RollCover(int val, IRandom random)
        {
            if (maxValue > 0)
            {
                if (random.RollOneToN(improvementRarity))
                {
                    val += baseIncrease;
                    int increment;
                    do
                    {
                        increment = random.RollInterval(1, stepImprovement);
                    } while(KeepIncreasing(ref val, increment) && increment >= stepImprovement) ;
                }
            }
            return val;
        }

        /// <summary>
        /// Adds the step, clamps anything above maxValue down to it, and returns false on reaching
        /// or passing the cap so the roll loop ends.
        /// </summary>
        private bool KeepIncreasing(ref int currentValue, int increase)
        {
            currentValue += increase;
            if(currentValue > maxValue)
            {
                currentValue = maxValue;
                return false;
            }
            if(currentValue == maxValue)
            {
                return false;
            }
            return true;
        }
    }
}
