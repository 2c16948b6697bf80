/*
 * Builds the texts for health recovery. The basic message is used as localized. The log message
 * gets the performer's name in the ATTACKER parameter and the regenerated health, formatted as a
 * readable integer, in HP.
 */
using Vellezo.Rlcs.Combat.Actions.Outcome.Data;
using Vellezo.Rlcs.Combat.Messages;


namespace Vellezo.Rlcs.Combat.Actions.Outcome.Messages
{
	public class HealthRecoveryMessageWrapper : MessageWrapper
	{
        public HealthRecoveryMessageWrapper(CombatMessageTemplate outcomeMessageTpl, HealthRecoveryData data)
        {
            message = outcomeMessageTpl.GetLocalizedBasicMessage(translator);
            logMessage = outcomeMessageTpl.GetLocalizedLogMessage(translator);
            logMessage = Utils.LocalizationUtils.SetParam(logMessage, "ATTACKER", data.Performer.GetLocalizedCharName(translator));
            logMessage = Utils.LocalizationUtils.SetParam(logMessage, "HP", Utils.ReadableValue.ReadableGenericValInteger(data.RegenHealth));
        }
	}
}
