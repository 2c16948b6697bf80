/*
 * Builds the texts for a throw that costs the target their shield. The basic message stays as
 * localized, and the log message gets the target's localized name in DEFENDER.
 */
using Vellezo.Rlcs.Combat.Actions.Outcome.Data;
using Vellezo.Rlcs.Combat.Messages;


namespace Vellezo.Rlcs.Combat.Actions.Outcome.Messages
{
	public class ThrowShieldLostMessageWrapper : MessageWrapper
	{
        public ThrowShieldLostMessageWrapper(CombatMessageTemplate outcomeMessageTpl, ThrowShieldLostData data)
        {
            message = outcomeMessageTpl.GetLocalizedBasicMessage(translator);
            logMessage = outcomeMessageTpl.GetLocalizedLogMessage(translator);
            logMessage = Utils.LocalizationUtils.SetParam(logMessage, "DEFENDER", data.Target.GetLocalizedCharName(translator));
        }
	}
}
