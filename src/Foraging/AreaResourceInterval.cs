using System;
using UnityEngine;

namespace Vellezo.Rlcs.Foraging
{
    /// <summary>
    /// Resources given to the tiles at a distance level from a rich area center.
    /// </summary>
    [Serializable]
    public class AreaResourceInterval
    {
        /// <summary>
        /// Map matches this field by exact distance, and the first matching entry wins. Distances
        /// with no entry give no resources.
        /// </summary>
        [SerializeField]
        [Tooltip("Distance from the rich area center")]
        private int distanceLevel;

        /// <summary>
        /// Passed to RollInterval together with maxResources.
        /// </summary>
        [SerializeField]
        private int minResources;

        [SerializeField]
        private int maxResources;

        public int DistanceLevel { get { return distanceLevel; } }
        public int MinResources { get { return minResources; } }
        public int MaxResources { get { return maxResources; } }
    }
}
