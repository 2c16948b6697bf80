/*
 * Builds the texts for a resisted feint. The basic message is taken from the template unchanged.
 * The log message gets the defender's localized name in DEFENDER and the readable stance loss from
 * FeintFailedData in STANCE.
 */
using Vellezo.Rlcs.Combat.Actions.Outcome.Data;
using Vellezo.Rlcs.Combat.Messages;


namespace Vellezo.Rlcs.Combat.Actions.Outcome.Messages
{
	public class FeintResistedMessageWrapper : MessageWrapper
	{
		public FeintResistedMessageWrapper(CombatMessageTemplate resistMessageTpl, FeintFailedData data)
        {
            message = resistMessageTpl.GetLocalizedBasicMessage(translator);
            logMessage = resistMessageTpl.GetLocalizedLogMessage(translator);
            logMessage = Utils.LocalizationUtils.SetParam(logMessage, "DEFENDER", data.Defender.GetLocalizedCharName(translator));
            logMessage = Utils.LocalizationUtils.SetParam(logMessage, "STANCE", Utils.ReadableValue.ReadableStance(data.StanceLoss));
        }
	}
}
