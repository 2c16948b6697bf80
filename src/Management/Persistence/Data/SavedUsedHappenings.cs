/*
 * Serializable record of used happenings that keeps both groups as lists, which Unity serializes
 * where a HashSet would not be, and turns the non-repeatable ones back into a set when read.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Vellezo.Rlcs.Management.Persistence.Data
{
    /// <summary>
    /// Use in the saved game to save the non-repeatable happenings that have already happened.
    /// </summary>
    [System.Serializable]
    public class SavedUsedHappenings
    {
        [SerializeField]
        private List<string> nonRepeatable;

        [SerializeField]
        private List<string> repeatable;

        public SavedUsedHappenings(ISet<string> nonRepeatable, IEnumerable<string> repeatable)
        {
            this.nonRepeatable = new List<string>(nonRepeatable);
            this.repeatable = new List<string>(repeatable);
        }

        public ISet<string> NonRepeatable
        {
            // Each read builds a new HashSet, so changes to the returned set are not written back
            // here.
            get => new HashSet<string>(nonRepeatable);
        }

        public IEnumerable<string> Repeatable
        {
            // Returns the stored list itself, not a copy.
            get => repeatable;
        }
    }
}
