/*
 * Builds the texts for a failure straight from one template, with no parameters filled in either
 * the basic or the log message.
 */
using Vellezo.Rlcs.Combat.Messages;

namespace Vellezo.Rlcs.Combat.Actions.Outcome.Messages
{
	public class SimpleFailureMessageWrapper : MessageWrapper
	{
		public SimpleFailureMessageWrapper(CombatMessageTemplate outcomeMessageTpl)
        {
            message = outcomeMessageTpl.GetLocalizedBasicMessage(translator);
            logMessage = outcomeMessageTpl.GetLocalizedLogMessage(translator);
        }
	}
}
