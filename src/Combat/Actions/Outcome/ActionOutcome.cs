/*
 * Bundles one resolved combat action: two message wrappers give the opening text and the result
 * text, an applier changes game state and a depictor plays the result out. Apply and Depict are
 * separate calls and the class does not order them. When the depictor raises DepictionComplete,
 * FullDepictionFinished passes it on to listeners.
 */
using System;
using Vellezo.Rlcs.Combat.Actions.Outcome.Appliers;
using Vellezo.Rlcs.Combat.Actions.Outcome.Depictors;
using Vellezo.Rlcs.Combat.Actions.Outcome.Messages;


namespace Vellezo.Rlcs.Combat.Actions.Outcome
{
	public class ActionOutcome : IActionOutcome
	{
        public event EventHandler FullDepictionFinished;

        IMessageWrapper openingMessageWrapper;
        IMessageWrapper messageWrapper;
        IOutcomeApplier applier;
        IOutcomeDepictor depictor;

        public ActionOutcome(IMessageWrapper openingMessageWrapper, IMessageWrapper messageWrapper, IOutcomeApplier applier, IOutcomeDepictor depictor)
        {
            this.openingMessageWrapper = openingMessageWrapper;
            this.messageWrapper = messageWrapper;
            this.applier = applier;
            this.depictor = depictor;
        }

        public string Message => messageWrapper.Message;
        public string LogMessage => messageWrapper.LogMessage;
        public string OpeningMessage => openingMessageWrapper.Message;
        public string OpeningLogMessage => openingMessageWrapper.LogMessage;

        public void Apply()
        {
            applier.Apply();
        }

        public void Depict()
        {
            // The handler is attached before Depict runs, so a depictor that completes inside
            // Depict is still caught. The handler detaches itself on completion, so one Depict
            // call yields one relay.
            depictor.DepictionComplete += Depictor_DepictionComplete;
            depictor.Depict();
        }

        void Depictor_DepictionComplete(object sender, EventArgs e)
        {
            depictor.DepictionComplete -= Depictor_DepictionComplete;
            // Forwards the depictor's sender and args unchanged, so listeners receive the depictor
            // as sender and not this outcome.
            if (FullDepictionFinished != null)
                FullDepictionFinished(sender, e);
        }
    }
}
