/*
 * Supplies stance to a circle gauge against a fixed maximum of 1, so the fill equals the stance
 * itself: 0.4 fills 0.4. With no stats loaded it reads 0. StanceChanged is relayed as StatChanged
 * with the re-read stance.
 */
using Vellezo.Rlcs.Characters.Stats;
using System;
using UnityEngine;

namespace Vellezo.Rlcs.Combat.UI.Stats.Gauges
{
    public class StanceGaugeStatsReader : MonoBehaviour, IGaugeStatsReader
    {
        private StatSet currentFighterStats;

        public event EventHandler<float> StatChanged;

        public float CurrentStatValue
        {
            get
            {
                return currentFighterStats?.Stance ?? 0;
            }
        }

        public float StatMax => 1;

        public void LoadStats(StatSet fighterStats)
        {
            this.currentFighterStats = fighterStats;
            currentFighterStats.StanceChanged += CurrentFighterStats_StanceChanged;
        }

        public void UnoadStats()
        {
            this.currentFighterStats.StanceChanged -= this.CurrentFighterStats_StanceChanged;
            this.currentFighterStats = null;
        }

        private void CurrentFighterStats_StanceChanged(object sender, float e)
        {
            StatChanged?.Invoke(this, this.CurrentStatValue);
        }
    }
}
