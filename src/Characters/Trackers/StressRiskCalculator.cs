/*
 * Turns the values in StressRiskSettings into stress arithmetic. Decreases are floored at
 * MinBuildup, increases are capped at MaxBuildup, and a stress value maps to a tiered mood loss.
 */
using UnityEngine;

namespace Vellezo.Rlcs.Characters.Trackers
{
    public class StressRiskCalculator : IStressRiskCalculator
    {
        private StressRiskSettings stressSettings;

        public StressRiskCalculator(StressRiskSettings stressSettings)
        {
            this.stressSettings = stressSettings;
        }
        public bool RiskStress(int currentStress)
        {
            // Uses the same LowThreshold at which MoodLoss starts returning its lowest loss tier.
            return currentStress >= stressSettings.LowThreshold;
        }

        public int CalculateStress(int previousStress, ActivityType previousExercise, ActivityType currentExercise)
        {
            // Rest and extra duty are checked first, so they lower stress whatever the previous
            // activity was: stress 10, a decrease of 4 and a minimum of 0 give 6.
            if(currentExercise == ActivityType.None)
            {
                return Mathf.Max(previousStress - stressSettings.NoExerciseDecrease, stressSettings.MinBuildup);
            }
            if(currentExercise == ActivityType.ExtraDuty)
            {
                return Mathf.Max(previousStress - stressSettings.ExtraDutyDecrease, stressSettings.MinBuildup);
            }
            // Any other activity raises stress: by the different-exercise amount when it differs
            // from the previous activity, and by the same-exercise amount otherwise.
            if(previousExercise != currentExercise)
            {
                return Mathf.Min(previousStress + stressSettings.DifferentExerciseIncrease, stressSettings.MaxBuildup);
            }
            return Mathf.Min(previousStress + stressSettings.SameExerciseIncrease, stressSettings.MaxBuildup);
        }

        public int AddFailedExerciseStress(int previousStress)
        {
            return Mathf.Min(previousStress + stressSettings.FailedExerciseIncrease, stressSettings.MaxBuildup);
        }

        public bool IsExerciseRepetitionTolerated(int exercisesDone)
        {
            // A count equal to the allowance is still tolerated, while IsTooManyFailures returns
            // true only once failures exceed theirs.
            return exercisesDone <= stressSettings.AllowedExercisesPerType;
        }

        public bool IsTooManyFailures(int failures)
        {
            return failures > stressSettings.AllowedFailuresPerType;
        }

        public int MoodLoss(int stress)
        {
            // Thresholds are tested from the highest down. With thresholds 5, 10 and 20, stress 12
            // returns MiddleLoss and stress 4 returns 0.
            if(stress >= stressSettings.HighThreshold)
            {
                return stressSettings.HighLoss;
            }
            else if (stress >= stressSettings.MiddleThreshold)
            {
                return stressSettings.MiddleLoss;
            }
            else if (stress >= stressSettings.LowThreshold)
            {
                return stressSettings.LowLoss;
            }
            return 0;
        }

        public int GetInitStress()
        {
            return stressSettings.MinBuildup;
        }
    }
}
