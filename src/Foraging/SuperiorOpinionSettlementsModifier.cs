/*
 * A Unity asset that nudges a minimum and a maximum by one step, up or down, based on the
 * superior's opinion score, each bound with its own pair of thresholds.
 */
using Vellezo.Rlcs.Characters.Relationships;
using UnityEngine;

namespace Vellezo.Rlcs.Foraging
{
    public class SuperiorOpinionSettlementsModifier : ScriptableObject
    {
        /// <summary>
        /// Score thresholds, inclusive; the drop check runs first, so it wins if the thresholds
        /// overlap.
        /// </summary>
        [SerializeField] private int levelDropMin;
        [SerializeField] private int levelDropMax;
        [SerializeField] private int levelIncreaseMin;
        [SerializeField] private int levelIncreaseMax;

        /// <summary>
        /// With levelDropMin -10 and levelIncreaseMin 10, a score of -12 returns currentMin-1, 10
        /// returns currentMin+1, and 0 leaves it unchanged.
        /// </summary>
        public int AdjustMin(int currentMin, Opinions op)
        {
            if(op.Superior.Score <= levelDropMin)
            {
                return currentMin - 1;
            }
            else if(op.Superior.Score >= levelIncreaseMin)
            {
                return currentMin + 1;
            }
            return currentMin;
        }
        /// <summary>
        /// Works like AdjustMin, but uses the max thresholds.
        /// </summary>
        public int AdjustMax(int currentMax, Opinions op)
        {
            if(op.Superior.Score <= levelDropMax)
            {
                return currentMax - 1;
            }
            else if(op.Superior.Score >= levelIncreaseMax)
            {
                return currentMax + 1;
            }
            return currentMax;
        }
        private void OnValidate()
        {
            
        }
    }
}
