/*
 * Asset of stress increments, decrements, bounds, tolerances, thresholds and mood losses, edited
 * in the Unity inspector and read through getters by StressRiskCalculator.
 */
using UnityEngine;

namespace Vellezo.Rlcs.Characters.Trackers
{
    /// <summary>
    /// Holds the stats governing the increments and decrements for stress values, and their thresholds resulting in different mood losses.
    /// </summary>
    public class StressRiskSettings : ScriptableObject
    {
        /// <summary>
        /// Applied when the current exercise equals the previous one; the sum is capped at
        /// maxBuildup.
        /// </summary>
        [SerializeField]
        [Tooltip("Stress added when using the same type of training more than once in a row")]
        private int sameExerciseIncrease;
        /// <summary>
        /// Applied when the current exercise differs from the previous one, and also capped at
        /// maxBuildup.
        /// </summary>
        [SerializeField]
        [Tooltip("Stress added when using different types of training in succession")]
        private int differentExerciseIncrease;
        /// <summary>
        /// Added by AddFailedExerciseStress, separately from CalculateStress, and capped at
        /// maxBuildup.
        /// </summary>
        [SerializeField]
        [Tooltip("Stress added when an exercise fails(i.e.no improvements are made)")]
        private int failedExerciseIncrease;
        [SerializeField]
        [Tooltip("How many execrise of the same type can be done in a row before sameExerciseIncrease is used in place of differentExerciseIncrease")]
        private int sameExerciseTolerance;
        /// <summary>
        /// Used for ActivityType.None, with the result floored at minBuildup: 3 minus 5 with a
        /// minBuildup of 0 gives 0.
        /// </summary>
        [SerializeField]
        [Tooltip("Stress removed when choosing a non-exercise activity")]
        private int noExerciseDecrease;
        /// <summary>
        /// Used for ActivityType.ExtraDuty and floored at minBuildup in the same way.
        /// </summary>
        [SerializeField]
        [Tooltip("Stress removed when choosing an extra-duty activity")]
        private int extraDutyDecrease;

        /// <summary>
        /// A count equal to this value is still tolerated by IsExerciseRepetitionTolerated.
        /// </summary>
        [Space(10)]
        [Header("Tolerance")]
        [SerializeField]
        [Tooltip("How many exercises can be done for a given type during a Lull phase with no stress increase")]
        private int allowedExercisesPerType;
        /// <summary>
        /// IsTooManyFailures returns true only when failures exceed this value, so with 2 allowed,
        /// the third failure trips it.
        /// </summary>
        [SerializeField]
        [Tooltip("How many exercises can be done for a given type during a Lull phase with no stress increase")]
        private int allowedFailuresPerType;

        /// <summary>
        /// Also the starting stress returned by GetInitStress.
        /// </summary>
        [Space(10)]
        [SerializeField]
        [Tooltip("Minimum stress buildup value")]
        private int minBuildup;


        /// <summary>
        /// RiskStress and the lowest mood-loss tier both start at lowThreshold.
        /// </summary>
        [Space(10)]
        [Header("Thresholds and morale losses")]

        [SerializeField]
        [Tooltip("Lowest threshold for stress effects")]
        private int lowThreshold;
        [SerializeField]
        [Tooltip("Middle threshold for stress effects")]
        private int middleThreshold;
        /// <summary>
        /// MoodLoss checks high, then middle, then low, so the first threshold met from the top
        /// decides the loss. With 5, 10 and 20, stress 15 yields middleLoss.
        /// </summary>
        [SerializeField]
        [Tooltip("High threshold for stress effects")]
        private int highThreshold;

        /// <summary>
        /// MoodLoss returns these loss values unchanged, and returns 0 for stress below
        /// lowThreshold.
        /// </summary>
        [SerializeField]
        [Tooltip("Mood loss for lowest threshold")]
        private int lowLoss;
        [SerializeField]
        [Tooltip("Mood loss for middle threshold")]
        private int middleLoss;
        [SerializeField]
        [Tooltip("Mood loss for high threshold")]
        private int highLoss;


        /// <summary>
        /// Upper bound for every increase computed by StressRiskCalculator.
        /// </summary>
        [Space(10)]
        [SerializeField]
        [Tooltip("Maximum stress buildup value")]
        private int maxBuildup;

        public int SameExerciseIncrease { get => sameExerciseIncrease; }
        public int DifferentExerciseIncrease { get => differentExerciseIncrease; }
        public int NoExerciseDecrease { get => noExerciseDecrease; }
        public int MinBuildup { get => minBuildup; }
        public int MaxBuildup { get => maxBuildup; }

        public int FailedExerciseIncrease { get => failedExerciseIncrease; }
        public int SameExerciseTolerance { get => sameExerciseTolerance; }
        public int ExtraDutyDecrease { get => extraDutyDecrease; }
        public int AllowedExercisesPerType { get => allowedExercisesPerType; }
        public int AllowedFailuresPerType { get => allowedFailuresPerType; }

        public int LowThreshold { get => lowThreshold; }
        public int MiddleThreshold { get => middleThreshold; }
        public int HighThreshold { get => highThreshold; }
        public int LowLoss { get => lowLoss; }
        public int MiddleLoss { get => middleLoss; }
        public int HighLoss { get => highLoss; }
        private void OnValidate()
        {
        }
    }
}
