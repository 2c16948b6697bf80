/*
 * Starts a depiction and signals through DepictionComplete when it has ended.
 */
using System;

namespace Vellezo.Rlcs.Combat.Actions.Outcome.Depictors
{
    public interface IOutcomeDepictor
    {
        event EventHandler DepictionComplete;

        void Depict();
    }
}
