/*
 * Feeds the fatigue gauge with progress inside the current fatigue level rather than total
 * fatigue. It relays the stats' FatigueChanged event as StatChanged carrying that value.
 */
using Vellezo.Rlcs.Characters.Stats;
using System;
using UnityEngine;

namespace Vellezo.Rlcs.Combat.UI.Stats.Gauges
{
    public class FatigueGaugeStatReader : MonoBehaviour, IGaugeStatsReader
    {
        private StatSet currentFighterStats;

        public event EventHandler<float> StatChanged;

        public float CurrentStatValue
        {
            get
            {
                if (currentFighterStats != null)
                {
                    // Subtracts the completed levels from fatigue. If the level size is 10, the
                    // level is 2 and fatigue is 27, this gives 7.
                    return this.currentFighterStats.Fatigue - currentFighterStats.GetFatigueLevelSize() * currentFighterStats.GetFatigueLevel();
                }

                return 0;
            }
        }

        public float StatMax
        {
            get
            {
                if (currentFighterStats != null)
                {
                    // Below level 3 the maximum is one level size, so 7 of 10 fills 0.7. From
                    // level 3 on, the maximum is the level size plus the current value, so a
                    // current value of 5 gives 5 of 15.
                    if (currentFighterStats.GetFatigueLevel() < 3)
                    {
                        return this.currentFighterStats.GetFatigueLevelSize();
                    }

                    return this.currentFighterStats.GetFatigueLevelSize() + this.CurrentStatValue;
                }

                return 0;
            }
        }

        public void LoadStats(StatSet fighterStats)
        {
            this.currentFighterStats = fighterStats;
            currentFighterStats.FatigueChanged += CurrentFighterStats_FatigueChanged;
        }

        public void UnoadStats()
        {
            currentFighterStats.FatigueChanged -= CurrentFighterStats_FatigueChanged;
            currentFighterStats = null;
        }


        private void CurrentFighterStats_FatigueChanged(object sender, EventArgs e)
        {
            StatChanged?.Invoke(this, CurrentStatValue);
        }
    }
}
