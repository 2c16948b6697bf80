/*
 * Builds the texts for a successful respite. The basic message stays as localized. The log message
 * gets the performer's name in ATTACKER and the recovered fatigue, formatted as a readable
 * integer, in FATIGUE.
 */
using Vellezo.Rlcs.Combat.Actions.Outcome.Data;
using Vellezo.Rlcs.Combat.Messages;

namespace Vellezo.Rlcs.Combat.Actions.Outcome.Messages
{
	public class RespiteSuccessfulMessageWrapper : MessageWrapper
	{
		public RespiteSuccessfulMessageWrapper(CombatMessageTemplate outcomeMessageTpl, RespiteSuccessfulData data)
        {
            message = outcomeMessageTpl.GetLocalizedBasicMessage(translator);
            logMessage = outcomeMessageTpl.GetLocalizedLogMessage(translator);
            logMessage = Utils.LocalizationUtils.SetParam(logMessage, "ATTACKER", data.Performer.GetLocalizedCharName(translator));
            logMessage = Utils.LocalizationUtils.SetParam(logMessage, "FATIGUE", Utils.ReadableValue.ReadableGenericValInteger(data.FatigueRecovered));
        }
	}
}
