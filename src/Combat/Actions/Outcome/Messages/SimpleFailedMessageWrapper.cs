/*
 * Builds the texts for a simple failed action from FatigueActionData. The basic message stays as
 * localized, and the log message gets only the performer's name in ATTACKER.
 */
using Vellezo.Rlcs.Combat.Actions.Outcome.Data;
using Vellezo.Rlcs.Combat.Messages;

namespace Vellezo.Rlcs.Combat.Actions.Outcome.Messages
{
	public class SimpleFailedMessageWrapper : MessageWrapper
	{
        public SimpleFailedMessageWrapper(CombatMessageTemplate outcomeMessageTpl, FatigueActionData data)
        {
            message = outcomeMessageTpl.GetLocalizedBasicMessage(translator);
            logMessage = outcomeMessageTpl.GetLocalizedLogMessage(translator);
            logMessage = Utils.LocalizationUtils.SetParam(logMessage, "ATTACKER", data.Performer.GetLocalizedCharName(translator));
        }
	}
}
