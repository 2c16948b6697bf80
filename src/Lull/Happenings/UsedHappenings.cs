using System.Collections.Generic;
using Vellezo.Rlcs.Management.Persistence;
using Vellezo.Rlcs.Management.Persistence.Data;
using UnityEngine;

namespace Vellezo.Rlcs.Lull.Happenings
{
    public class UsedHappenings : MonoBehaviour, IUsedHappenings
    {
        [SerializeField] private int recurrenceDistance;

        private ISet<string> nonRepeatable;
        private LinkedList<string> repeatable;

        private void Awake()
        {
            nonRepeatable = new HashSet<string>();
            repeatable = new LinkedList<string>();
        }

        /// <summary>
        /// Checks if an happening can be re-executed
        /// </summary>
        /// <param name="conversationName">Conversation surrounding this happening</param>
        /// <returns><c>True</c> if this happening can be re-executed, <c>False</c> otherwise</returns>
        public bool IsEligible(string conversationName)
        {
            // A name is ineligible while it is permanently recorded or still inside the recent
            // repeatable window.
            return !nonRepeatable.Contains(conversationName) && !repeatable.Contains(conversationName);
        }

        /// <summary>
        /// Registers a non-recurring happening giving it infinite eligibility timeout
        /// </summary>
        /// <param name="conversationName">Conversation surrounding this happening</param>
        public void RegisterNonRepeatable(string conversationName)
        {
            if (!nonRepeatable.Contains(conversationName))
                nonRepeatable.Add(conversationName);
        }

        /// <summary>
        /// Registers a recurring happening giving it <c>recurrenceDistance</c> eligibility timeout
        /// </summary>
        /// <param name="conversationName">Conversation surrounding this happening</param>
        public void RegisterRepeatable(string conversationName)
        {
            // This is a sliding window holding at most recurrenceDistance names, with the oldest
            // dropped first. With distance 3, a name becomes eligible again after three newer
            // registrations. The distance must be at least 1; otherwise RemoveFirst runs on an
            // empty list and throws.
            if (repeatable.Count >= recurrenceDistance)
                repeatable.RemoveFirst();

            repeatable.AddLast(conversationName);
        }

        public SavedUsedHappenings GetSaveData()
        {
            return new SavedUsedHappenings(nonRepeatable, repeatable);
        }

        public void LoadData(SavedUsedHappenings savedData)
        {
            nonRepeatable = savedData.NonRepeatable;
            // The order comes from the saved sequence, so the oldest entry must come first for the
            // window to drop the right names.
            repeatable = new LinkedList<string>(savedData.Repeatable);
        }

        public void ClearAll()
        {
            nonRepeatable.Clear();
            repeatable.Clear();
        }
    }
}
