using System;

namespace Vellezo.Rlcs.Common.Achievements
{
    /// <summary>
    /// Would follow the player's broadcaster to unlock Steam achievements; Steam is not part of this build
    /// (SteamManagerBuilder destroys itself), so it holds nothing to release.
    /// </summary>
    public class AchievementsListener : IDisposable
    {
        /// <summary>
        /// Holds nothing to release, so disposing only suppresses finalization.
        /// </summary>
        public void Dispose()
        {
            GC.SuppressFinalize(this);
        }
    }
}
