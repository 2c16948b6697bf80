/*
 * Exposes enhancement point totals, of which only Spent is writable, plus a Changed event for
 * listeners.
 */
using System;

namespace Vellezo.Rlcs.Characters.Enhancement
{
    public interface IEnhancementPointsTracker
    {
        event EventHandler Changed;

        int Remaining { get; }
        int Spent { get; set; }
        int Total { get; }
    }
}
