/*
 * Keeps the player's activity record for a phase: counts of exercises done and failed by type, the
 * last exercise type, a have-fun counter, whether a sacrifice was offered, and a stress value. The
 * stress risk calculator decides when repetitions or failures add stress, how stress follows from
 * the sequence of activities, and how much mood it costs; this class feeds it the counts and
 * applies the results. Every stress change goes through SetStress, which raises StressChanged.
 * ResetAll clears the record, and MakeSaveData and LoadData carry it across saves.
 */
using System;
using System.Collections.Generic;
using Vellezo.Rlcs.Management.Persistence.Data;

namespace Vellezo.Rlcs.Characters.Trackers
{
    /// <summary>
    /// Counts the player's activities during a Lull phase, and the stress that training builds up.
    /// </summary>
    public class ActivityTracker
    {
        private IPlayer player;
        private IStressRiskCalculator stressRiskCalculator;

        private bool sacrificeOffered;
        private int stress;
        private int haveFunCounter;
        private ActivityType lastExerciseType;
        private Dictionary<ActivityType, int> exercisesDone;
        private Dictionary<ActivityType, int> exercisesFailed;

        public event EventHandler StressChanged;
        public event EventHandler<int> StressMoodLoss;

        public ActivityTracker(IPlayer player, IStressRiskCalculator stressRiskCalculator)
        {
            this.player = player;
            this.stressRiskCalculator = stressRiskCalculator;
            exercisesDone = new Dictionary<ActivityType, int>();
            exercisesFailed = new Dictionary<ActivityType, int>();
            ResetAll();
        }

        public float CurrentStress { get => stress; }
        public int HaveFunCounter { get => haveFunCounter; set => haveFunCounter = value; }
        public bool SacrificeAlreadyOffered { get => sacrificeOffered; }

        public void SacrificeOffered()
        {
            sacrificeOffered = true;
        }

        /// <summary>
        /// Registers an exercise: past the tolerated repetitions it builds up stress, and stress at risk costs mood.
        /// </summary>
        public void MoreExercise(ActivityType exerciseType)
        {
            // The count is incremented before it is checked, so the first exercise of a type is
            // judged as repetition 1.
            if (!stressRiskCalculator.IsExerciseRepetitionTolerated(Increment(exercisesDone, exerciseType)))
            {
                // The calculator compares the previous exercise type with this one, so
                // lastExerciseType must be updated only after this call.
                SetStress(stressRiskCalculator.CalculateStress(stress, lastExerciseType, exerciseType));
            }
            lastExerciseType = exerciseType;

            // The risk check runs on every exercise, so once stress is at risk, mood is lost even
            // on an exercise that added no stress.
            if (stressRiskCalculator.RiskStress(stress))
            {
                int moodLoss = stressRiskCalculator.MoodLoss(stress);
                // The loss is taken from the player's mood first and then reported with its
                // amount.
                player.Stats.Mood -= moodLoss;
                StressMoodLoss?.Invoke(this, moodLoss);
            }
        }

        /// <summary>
        /// Registers a failed exercise: past the tolerated failures it builds up stress.
        /// </summary>
        public void FailedExercise(ActivityType exerciseType)
        {
            // Failures are counted apart from completed exercises, and each type's failure count
            // is judged on its own.
            if (stressRiskCalculator.IsTooManyFailures(Increment(exercisesFailed, exerciseType)))
            {
                SetStress(stressRiskCalculator.AddFailedExerciseStress(stress));
            }
        }

        /// <summary>
        /// Registers an activity other than exercise (extra duty, or any other): it relieves stress.
        /// </summary>
        public void NoExcerciseActivity(ActivityType activityType)
        {
            // Any activity other than extra duty is recorded as None, so the calculator sees only
            // these two kinds of non-exercise activity.
            ActivityType currentActivity = activityType == ActivityType.ExtraDuty ? ActivityType.ExtraDuty : ActivityType.None;
            SetStress(stressRiskCalculator.CalculateStress(stress, lastExerciseType, currentActivity));
            lastExerciseType = currentActivity;
        }

        public void ResetAll()
        {
            sacrificeOffered = false;
            haveFunCounter = 0;
            lastExerciseType = ActivityType.None;
            exercisesDone.Clear();
            exercisesFailed.Clear();
            // Stress goes back to the calculator's initial value, and listeners are told of the
            // change.
            SetStress(stressRiskCalculator.GetInitStress());
        }

        /// <summary>
        /// The stress buildup is saved as the count of consecutive exercises.
        /// </summary>
        public SavedActivityTracker MakeSaveData()
        {
            return new SavedActivityTracker(sacrificeOffered, stress, haveFunCounter, lastExerciseType, exercisesDone, exercisesFailed);
        }

        public void LoadData(SavedActivityTracker data)
        {
            sacrificeOffered = data.SacrificeOffered;
            haveFunCounter = data.HaveFunCounter;
            lastExerciseType = data.LastExerciseType;
            // The loaded lists replace the dictionaries. If a type appears twice in a list, its
            // last quantity is kept.
            exercisesDone = ToDictionary(data.ExercisesDone);
            exercisesFailed = ToDictionary(data.ExercisesFailed);
            // Stress is restored from the saved field named for consecutive exercises, which
            // MakeSaveData fills from the stress value.
            SetStress(data.ConsecutiveExcercises);
        }

        private void SetStress(int value)
        {
            stress = value;
            StressChanged?.Invoke(this, EventArgs.Empty);
        }

        private static int Increment(Dictionary<ActivityType, int> counters, ActivityType activityType)
        {
            counters.TryGetValue(activityType, out int count);
            // A missing type reads as 0, so its first increment stores and returns 1.
            counters[activityType] = ++count;
            return count;
        }

        private static Dictionary<ActivityType, int> ToDictionary(List<SavedActivityData> savedActivities)
        {
            var counters = new Dictionary<ActivityType, int>();
            foreach (SavedActivityData activity in savedActivities)
            {
                counters[activity.ActivityType] = activity.Quantity;
            }
            return counters;
        }
    }
}
