/*
 * Exposes only a DepictionFinished event for observers of a depiction's end.
 */
using System;

namespace Vellezo.Rlcs.Combat.Actions.Outcome.Depictors.Listeners
{
    public interface IDepictionFinishListener
    {
        event EventHandler DepictionFinished;
    }
}
