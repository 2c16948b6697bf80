/*
 * Supplies health and maximum health to a circle gauge, reading both as 0 when no stats are
 * loaded. On HealthChanged it ignores the event value and re-reads health, so StatChanged carries
 * the stored current value.
 */
using Vellezo.Rlcs.Characters.Stats;
using System;
using UnityEngine;

namespace Vellezo.Rlcs.Combat.UI.Stats.Gauges
{
    public class HealthGaugeStatsReader : MonoBehaviour, IGaugeStatsReader
    {
        private StatSet currentFighterStats;

        public event EventHandler<float> StatChanged;

        public float CurrentStatValue => this.currentFighterStats?.Health ?? 0;

        public float StatMax => this.currentFighterStats?.MaxHealth ?? 0;

        public void LoadStats(StatSet fighterStats)
        {
            this.currentFighterStats = fighterStats;
            this.currentFighterStats.HealthChanged += this.CurrentFighterStats_HealthChanged;
        }

        public void UnoadStats()
        {
            this.currentFighterStats.HealthChanged -= this.CurrentFighterStats_HealthChanged;
            this.currentFighterStats = null;
        }

        private void CurrentFighterStats_HealthChanged(object sender, int e)
        {
            StatChanged?.Invoke(this, this.CurrentStatValue);
        }
    }
}
