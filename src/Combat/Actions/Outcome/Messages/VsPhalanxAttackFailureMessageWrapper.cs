/*
 * Builds the texts for a failed attack against a phalanx. The basic message stays as localized.
 * The log message gets the performer's name in ATTACKER and the performer's readable stance loss
 * in STANCE.
 */
using Vellezo.Rlcs.Combat.Actions.Outcome.Data;
using Vellezo.Rlcs.Combat.Messages;

namespace Vellezo.Rlcs.Combat.Actions.Outcome.Messages
{
	public class VsPhalanxAttackFailureMessageWrapper : MessageWrapper
	{
        public VsPhalanxAttackFailureMessageWrapper(CombatMessageTemplate outcomeMessageTpl, StanceLossActionData data)
        {
            message = outcomeMessageTpl.GetLocalizedBasicMessage(translator);
            logMessage = outcomeMessageTpl.GetLocalizedLogMessage(translator);
            logMessage = Utils.LocalizationUtils.SetParam(logMessage, "ATTACKER", data.Performer.GetLocalizedCharName(translator));
            logMessage = Utils.LocalizationUtils.SetParam(logMessage, "STANCE", Utils.ReadableValue.ReadableStance(data.StanceLoss));
        }
	}
}
