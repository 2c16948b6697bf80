/*
 * Performs an activity for the player and hands follow-up work to a post-activity processor. It
 * also states how much money the activity requires.
 */
using Vellezo.Rlcs.Characters;
using Vellezo.Rlcs.Characters.Decorations;
using Vellezo.Rlcs.Management.Persistence;
using Vellezo.Rlcs.Lull.Happenings.ActivityBound;
using UnityEngine;

namespace Vellezo.Rlcs.Lull
{
    /// <summary>
    /// 
    /// PATTERNS: ADAPTER
    /// </summary>
    public interface IActivityPerformer
    {
        void Perform(IPlayer player, IPostActivityProcessor postActivityProcessor);
        int GetMoneyRequirement();
    }
}
