/*
 * Builds the texts for a resisted knockdown, where both sides lose stance. The basic message stays
 * as localized. The log message gets the attacker's name and stance loss in ATTACKER and STANCE,
 * and the defender's name and stance loss in DEFENDER and STANCEDEF.
 */
using Vellezo.Rlcs.Combat.Actions.Outcome.Data;
using Vellezo.Rlcs.Combat.Messages;

namespace Vellezo.Rlcs.Combat.Actions.Outcome.Messages
{
	public class KnockdownResistedMessageWrapper : MessageWrapper
	{
		public KnockdownResistedMessageWrapper(CombatMessageTemplate outcomeMessageTpl, KnockdownFailedData data)
        {
            message = outcomeMessageTpl.GetLocalizedBasicMessage(translator);
            logMessage = outcomeMessageTpl.GetLocalizedLogMessage(translator);
            logMessage = Utils.LocalizationUtils.SetParam(logMessage, "ATTACKER", data.Attacker.GetLocalizedCharName(translator));
            logMessage = Utils.LocalizationUtils.SetParam(logMessage, "STANCE", Utils.ReadableValue.ReadableStance(data.AttackerStanceLoss));
            logMessage = Utils.LocalizationUtils.SetParam(logMessage, "DEFENDER", data.Defender.GetLocalizedCharName(translator));
            logMessage = Utils.LocalizationUtils.SetParam(logMessage, "STANCEDEF", Utils.ReadableValue.ReadableStance(data.DefenderStanceLoss));
        }
	}
}
