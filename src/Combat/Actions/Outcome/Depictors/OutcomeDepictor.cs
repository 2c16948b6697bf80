/*
 * Base class for the outcome depictors. A subclass's Depict starts the animations and calls
 * ListenForCompletion with a finish listener. This class relays that listener's DepictionFinished
 * as DepictionComplete once, detaching afterwards.
 */
using Vellezo.Rlcs.Combat.Actions.Outcome.Depictors.Listeners;
using System;

namespace Vellezo.Rlcs.Combat.Actions.Outcome.Depictors
{
    public abstract class OutcomeDepictor : IOutcomeDepictor
    {
        private IDepictionFinishListener finishListener;

        abstract public void Depict();
        public event EventHandler DepictionComplete;

        protected void ListenForCompletion(IDepictionFinishListener listener)
        {
            finishListener = listener;
            finishListener.DepictionFinished += FinishListener_DepictionFinished;
        }

        private void FinishListener_DepictionFinished(object sender, EventArgs e)
        {
            finishListener.DepictionFinished -= FinishListener_DepictionFinished;

            // The sender passed on is the finish listener, not the depictor. With both listeners
            // shown, e is null, so subscribers must not rely on it.
            DepictionComplete?.Invoke(sender, e);
        }
    }
}
