/*
 * Holds a serializable snapshot of one day's activity progress. It records whether a sacrifice was
 * offered, the consecutive exercise and have-fun counters, the last exercise type, and
 * per-activity counts of exercises done and failed. The constructor sets every value at once and
 * flattens the count dictionaries into lists. The private setters leave the snapshot read-only to
 * other code.
 */
using Vellezo.Rlcs.Management.Persistence.Data;
using System.Collections.Generic;
using UnityEngine;

namespace Vellezo.Rlcs.Characters.Trackers
{
    /// <summary>
    /// Count progress in several activities for a given day.
    /// </summary>
    [System.Serializable]
    public class SavedActivityTracker
    {
        public SavedActivityTracker(bool sacrificeOffered, int consecutiveExcercises, int haveFunCounter
            , ActivityType lastExerciseType, Dictionary<ActivityType, int> exercisesDone
            , Dictionary<ActivityType, int> exercisesFailed)
        {
            SacrificeOffered = sacrificeOffered;
            ConsecutiveExcercises = consecutiveExcercises;
            HaveFunCounter = haveFunCounter;
            LastExerciseType = lastExerciseType;

            // Unity's serializer does not store Dictionary fields, so each key/value pair becomes
            // one SavedActivityData entry, and a dictionary with three activity types yields a
            // three-item list. Neither dictionary may be null, as ConvertToList enumerates it
            // directly.
            ExercisesDone = ConvertToList(exercisesDone);
            ExercisesFailed = ConvertToList(exercisesFailed);
        }

        public bool SacrificeOffered
        {
            get => sacrificeOffered;
            private set => sacrificeOffered = value;
        }

        public int ConsecutiveExcercises
        {
            get => consecutiveExcercises;
            private set => consecutiveExcercises = value;
        }
        public int HaveFunCounter
        {
            get => haveFunCounter;
            private set => haveFunCounter = value;
        }
        public ActivityType LastExerciseType
        {
            get => lastExerciseType;
            private set => lastExerciseType = value;
        }
        public List<SavedActivityData> ExercisesDone
        {
            // A list left null, for example after deserialization, is reported as a new empty
            // list, and that list is not written back to the field.
            get => exercisesDone ?? new List<SavedActivityData>();
            private set => exercisesDone = value;
        }
        public List<SavedActivityData> ExercisesFailed
        {
            get => exercisesFailed ?? new List<SavedActivityData>();
            private set => exercisesFailed = value;
        }

        [SerializeField]
        private bool sacrificeOffered;
        [SerializeField]
        private int consecutiveExcercises;
        [SerializeField]
        private int haveFunCounter;
        [SerializeField]
        private ActivityType lastExerciseType;

        [SerializeField]
        private List<SavedActivityData> exercisesDone;
        [SerializeField]
        private List<SavedActivityData> exercisesFailed;

        /// <summary>
        /// Converts a serializable dictionary to a list of savedActivityData structures.
        /// </summary>
        /// <param name="dictionaryToConvert">Dictionary that must be converted</param>
        /// <returns>A list of saved activity data</returns>
        private List<SavedActivityData> ConvertToList(Dictionary<ActivityType, int> dictionaryToConvert)
        {
            var convertedList = new List<SavedActivityData>();

            // Entries follow the dictionary's enumeration order, and an empty dictionary gives an
            // empty list.
            foreach (var item in dictionaryToConvert)
                convertedList.Add(new SavedActivityData(item.Key, item.Value));

            return convertedList;
        }
    }
}
