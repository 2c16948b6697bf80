/*
 * Tracks which happenings may still run during one foraging session, layered on a game-wide
 * IUsedHappenings. Repeatable conversations are remembered only in a local set, so they are
 * blocked for the rest of the session but never reach the wrapped tracker. Non-repeatable ones go
 * straight to the wrapped tracker. Saving produces empty data and loading ignores its input, so
 * the session set never persists.
 */
using Vellezo.Rlcs.Management.Persistence.Data;
using System.Collections.Generic;
using UnityEngine;

namespace Vellezo.Rlcs.Lull.Happenings
{
    /// <summary>
    /// A batch of Happenings able to easily repeat during Foraging
    /// </summary>
    public class ForagingSessionUsedHappenings : IUsedHappenings
    {
        /// <summary>
        /// Names registered as repeatable during this session. ClearAll empties it without touching
        /// the wrapped tracker.
        /// </summary>
        private ISet<string> repeatable;
        private IUsedHappenings gameUsedHappenigns;

        /////////////////////////////////////////////////////////////

        public ForagingSessionUsedHappenings(IUsedHappenings gameUsedHappenigns)
        {
            this.gameUsedHappenigns = gameUsedHappenigns;

            repeatable = new HashSet<string>();
        }

        /////////////////////////////////////////////////////////////

        public void ClearAll()
        {
            repeatable.Clear();
        }

        public SavedUsedHappenings GetSaveData()
        {
            return new SavedUsedHappenings(new HashSet<string>(), new List<string>());
        }

        public bool IsEligible(string conversationName)
        {
            // Both checks must pass. A name used as repeatable this session is rejected locally
            // before the wrapped tracker is asked.
            return !repeatable.Contains(conversationName) &&
                gameUsedHappenigns.IsEligible(conversationName);
        }

        public void LoadData(SavedUsedHappenings savedData)
        {
        }

        public void RegisterNonRepeatable(string conversationName)
        {
            gameUsedHappenigns.RegisterNonRepeatable(conversationName);
        }

        public void RegisterRepeatable(string conversationName)
        {
            repeatable.Add(conversationName);
        }
    }
}
