/*
 * Runs one action outcome through its depiction. Execute posts the opening messages, subscribes to
 * the depiction's animation peak and to the outcome's finish, then calls Depict. At the peak, the
 * main messages are posted and the outcome is applied. When the outcome reports its full depiction
 * finished, that event is forwarded and the current outcome is cleared.
 */
using System;
using Vellezo.Rlcs.Combat.Actions.Outcome;
using Vellezo.Rlcs.Combat.Depictions;
using Vellezo.Rlcs.Combat.Messages;

namespace Vellezo.Rlcs.Combat.Fighters
{
	public class ActionApplier
	{
		public event EventHandler FullDepictionFinished;

		private ICombatDepiction depiction;

		private IActionOutcome currentOutcome;

		public ActionApplier(ICombatDepiction depiction)
		{
			this.depiction = depiction;
		}

		public void Execute(IActionOutcome outcome)
		{
			currentOutcome = outcome;

			CombatMessageStream.FeedMessage(currentOutcome.OpeningMessage);
			CombatMessageStream.FeedLogMessage(currentOutcome.OpeningLogMessage);
			// Both handlers are attached before Depict, so a peak or finish raised during Depict
			// is still caught.
			currentOutcome.FullDepictionFinished += CurrentOutcome_FullDepictionFinished;
			depiction.AnimationPeak += Depiction_AnimationPeak;

			currentOutcome.Depict();
		}

		private void CurrentOutcome_FullDepictionFinished(object sender, EventArgs e)
		{
			currentOutcome.FullDepictionFinished -= CurrentOutcome_FullDepictionFinished;
            FullDepictionFinished?.Invoke(sender, e);
			currentOutcome = null;
		}

		private void Depiction_AnimationPeak(object sender, EventArgs e)
		{
			// Unsubscribing first means the outcome is applied once per Execute, at the first peak
			// only.
			depiction.AnimationPeak -= Depiction_AnimationPeak;
			CombatMessageStream.FeedMessage(currentOutcome.Message);
			CombatMessageStream.FeedLogMessage(currentOutcome.LogMessage);
			currentOutcome.Apply();
		}
	}
}
