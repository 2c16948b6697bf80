/*
 * Passes the mood from a StatSet to the IStatsDisplay on the same GameObject, cached in Awake.
 * That display may be the slider display or the null display.
 */
using Vellezo.Rlcs.Characters.Stats;
using UnityEngine;

namespace Vellezo.Rlcs.Combat.Fighters.Details.UI
{
    [RequireComponent(typeof(IStatsDisplay))]
    public class StatsDisplayContainer : MonoBehaviour
    {
        private IStatsDisplay statsDisplay;

        public void DisplayStats(StatSet stats)
        {
            statsDisplay.SetMood(stats.Mood);
        }

        #region Private Methods

        private void Awake()
        {
            statsDisplay = GetComponent<IStatsDisplay>();
        }

        #endregion Private Methods
    }
}
