/*
 * Reads one stat from a loaded stat set for a gauge: its maximum, its current value, and a change
 * event that carries a float.
 */
using Vellezo.Rlcs.Characters.Stats;
using System;

namespace Vellezo.Rlcs.Combat.UI.Stats.Gauges
{
    public interface IGaugeStatsReader
    {
        event EventHandler<float> StatChanged;

        float StatMax { get; }
        float CurrentStatValue { get; }
        void LoadStats(StatSet fighterStats);
        void UnoadStats();
    }
}
