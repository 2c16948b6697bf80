/*
 * Builds the texts for a successful recover action. The basic message stays as localized. The log
 * message gets the performer's name in ATTACKER and the recovered stance, formatted as readable
 * stance, in STANCE.
 */
using Vellezo.Rlcs.Combat.Actions.Outcome.Data;
using Vellezo.Rlcs.Combat.Messages;

namespace Vellezo.Rlcs.Combat.Actions.Outcome.Messages
{
	public class RecoverSuccessfulMessageWrapper : MessageWrapper
	{
		public RecoverSuccessfulMessageWrapper(CombatMessageTemplate outcomeMessageTpl, RecoverSuccessfulData data)
        {
            message = outcomeMessageTpl.GetLocalizedBasicMessage(translator);
            logMessage = outcomeMessageTpl.GetLocalizedLogMessage(translator);
            logMessage = Utils.LocalizationUtils.SetParam(logMessage, "ATTACKER", data.Performer.GetLocalizedCharName(translator));
            logMessage = Utils.LocalizationUtils.SetParam(logMessage, "STANCE", Utils.ReadableValue.ReadableStance(data.StanceRecovered));
        }
	}
}
