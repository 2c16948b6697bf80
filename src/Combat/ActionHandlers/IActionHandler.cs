/*
 * Declares a fighter's action handler: it raises Command events, exposes its accessible action
 * types, acts normally or at range, takes context info and has an end-of-combat cleanup.
 */
using Vellezo.Rlcs.Combat.CustomEvents;
using System;
using Vellezo.Rlcs.Combat.Actions.Types;


namespace Vellezo.Rlcs.Combat.ActionHandlers
{
    public interface IActionHandler
    {
        event EventHandler<CommandEventArgs> Command;

        ActionTypes AccessibleActions { get; }

        void Act();
        void RangedAct();
        void SetContextInfo(IContextInfo contextInfo);

        void EndOfCombatCleansing();
    }
}
