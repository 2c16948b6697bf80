/*
 * Bundles what a lull needs at setup. This covers selectors for foraging, opinion, random and
 * trait-based happenings, a shop generator, and turn length and extra duty data. It also holds the
 * lull part number and the next battle interlude scene name, both as strings.
 */
using Vellezo.Rlcs.Lull.Happenings;
using Vellezo.Rlcs.Lull.Happenings.OpinionBased;
using Vellezo.Rlcs.Lull.Misc;
using Vellezo.Rlcs.Lull.Shop;
using Vellezo.Rlcs.Lull.Turns;

namespace Vellezo.Rlcs.Lull
{
    /// <summary>
    /// 
    /// PATTERNS: ADAPTER
    /// </summary>
    public interface ILullInitData
    {
        ForagingHappeningSelector ForagingHappeningSelector { get; }
        OpinionIncidentSelector OpinionIncidentSelector { get; }
        RandomHappeningSelector RandomHappeningSelector { get; }
        ShopGenerator ShopGenerator { get; }
        TraitBasedHappeningSelector TraitBasedHappeningSelector { get; }
        TurnInitLengthData TurnInitLengthData { get; }
        /// <summary>
        /// The property name says patrol while its type is ExtraDutyInitData; callers reach it by
        /// this name.
        /// </summary>
        ExtraDutyInitData ExtraPatrolInitData { get; }
        string LullPartNumber { get; }
        string NextBattleInterludeScene { get; }
    }
}
