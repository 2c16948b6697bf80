/*
 * Builds the texts for a successful feint. The basic message stays as localized. The log message
 * gets the victim's name in DEFENDER and the victim's readable stance loss in STANCE, both taken
 * from StanceLossActionData.
 */
using Vellezo.Rlcs.Combat.Actions.Outcome.Data;
using Vellezo.Rlcs.Combat.Messages;


namespace Vellezo.Rlcs.Combat.Actions.Outcome.Messages
{
	public class FeintSuccessfulMessageWrapper : MessageWrapper
	{
        public FeintSuccessfulMessageWrapper(CombatMessageTemplate outcomeMessageTpl, StanceLossActionData data)
        {
            message = outcomeMessageTpl.GetLocalizedBasicMessage(translator);
            logMessage = outcomeMessageTpl.GetLocalizedLogMessage(translator);
            logMessage = Utils.LocalizationUtils.SetParam(logMessage, "DEFENDER", data.Victim.GetLocalizedCharName(translator));
            logMessage = Utils.LocalizationUtils.SetParam(logMessage, "STANCE", Utils.ReadableValue.ReadableStance(data.StanceLoss));
        }
	}
}
