/*
 * Serializable snapshot of turn-running state: a total and a remaining turn count, two arrays of
 * allocated turns, and the picked trait-based entries as strings. The constructor sets every
 * value, and the private setters leave outside code able only to read them.
 */
using System;
using UnityEngine;

namespace Vellezo.Rlcs.Management.Persistence.Data
{
    [System.Serializable]
    public class SavedTurnRunner
    {
        [SerializeField]
        private int totalTurns;
        [SerializeField]
        private int remainingTurns;
        [SerializeField]
        private int[] randomHappeningAllocatedTurns;
        [SerializeField]
        private int[] foragingAllocatedTurns;
        [SerializeField]
        private string[] pickedTraitBased;

        public SavedTurnRunner(int totalTurns, int remainingTurns, int[] randomHappeningAllocatedTurns, int[] foragingAllocatedTurns, string[] pickedTraitBased)
        {
            TotalTurns = totalTurns;
            RemainingTurns = remainingTurns;
            // The arrays are stored as passed, not copied, so later changes to the caller's arrays
            // show through these properties.
            RandomHappeningAllocatedTurns = randomHappeningAllocatedTurns;
            ForagingAllocatedTurns = foragingAllocatedTurns;
            PickedTraitBased = pickedTraitBased;
        }

        public int TotalTurns { get => totalTurns; private set => totalTurns = value; }
        public int RemainingTurns { get => remainingTurns; private set => remainingTurns = value; }
        public int[] RandomHappeningAllocatedTurns { get => randomHappeningAllocatedTurns; private set => randomHappeningAllocatedTurns = value; }
        public int[] ForagingAllocatedTurns { get => foragingAllocatedTurns; private set => foragingAllocatedTurns = value; }
        /// <summary>
        /// When the field is null, the getter returns an empty array so callers can iterate without
        /// a null check; the two int arrays have no such fallback.
        /// </summary>
        public string[] PickedTraitBased { get => pickedTraitBased ?? Array.Empty<string>(); private set => pickedTraitBased = value; }
    }
}
