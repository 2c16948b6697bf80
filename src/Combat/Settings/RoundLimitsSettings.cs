/*
 * Sets rotation length in rounds and related thresholds. RollTurnLength draws a length around
 * turnLength. urgeRoundsLeft and the keep-fighting rotation increment are exposed for other code
 * to use.
 */
using Vellezo.Rlcs.Rng;
using UnityEngine;

namespace Vellezo.Rlcs.Combat.Settings
{
    [CreateAssetMenu(fileName = "RoundLimitsSettings", menuName = "Rlcs/Combat/Settings/RoundLimits")]
    public class RoundLimitsSettings : ScriptableObject, IRoundLimitsSettings
    {
        [SerializeField, Tooltip("Number of rounds in one turn (rotation)")]
        private int turnLength;
        /// <summary>
        /// Has no getter, so it only affects RollTurnLength.
        /// </summary>
        [SerializeField, Tooltip("Random variation of rounds in one rotation (turnLength +/- this value)")]
        private int turnLengthVariation;
        [SerializeField, Tooltip("Number of rounds that must be left when an imminent rotation urge message appears")]
        private int urgeRoundsLeft;
        [SerializeField, Tooltip("Every time player refuses to fall back to rest after a rotation, the number of rotations done is incremented by this fraction rather than 1")]
        [Range(0.1f, 1)]
        private float keepFightingRotationIncrement;
        public int TurnLength => turnLength;
        public int UrgeRoundsLeft => urgeRoundsLeft;
        /// <summary>
        /// The setter writes into this asset instance, so every holder of the same asset sees the
        /// new value.
        /// </summary>
        public float KeepFightingRotationIncrement { get => keepFightingRotationIncrement; set => keepFightingRotationIncrement = value; }
        public int RollTurnLength(IRandom random)
        {
            // With turnLength 10 and variation 2, the roll is between 8 and 12, with inclusive or
            // exclusive bounds as IRandom.RollInterval treats them.
            return random.RollInterval(turnLength - turnLengthVariation, turnLength + turnLengthVariation);
        }
        private void OnValidate()
        {
        }
    }
}
