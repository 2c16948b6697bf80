/*
 * Performs the player's first throw and reports through events: a kill carrying defeat arguments,
 * a forced fallback, and completion.
 */
using System;
using Vellezo.Rlcs.Characters;
using Vellezo.Rlcs.Characters.Events;

namespace Vellezo.Rlcs.Combat.PreliminaryLosses
{
    public interface IFirstThrowPerformer
    {
        event EventHandler<DefeatByPlayerEventArgs> FirstThrowKill;
        event EventHandler FirstThrowForcedFallback;
        event EventHandler FirstThrowIsFinished;

        void PerformFirstThrow(IPlayer player);
    }
}
