using System;
using UnityEngine;

namespace Vellezo.Rlcs.Lull.Happenings
{
    /// <summary>
    /// Models an Happening that happens at a specific turn
    /// </summary>
    [Serializable]
    public class TurnHappening
    {
        /// <summary>
        /// Matched exactly against the current turn when a happening is picked.
        /// </summary>
        [SerializeField] private int turn;

        [SerializeField] private Happening happening;

        /// <returns><c>this.turn</c></returns>
        public int Turn => turn;

        /// <returns><c>this.Happening</c></returns>
        public Happening Happening => happening;
    }
}
