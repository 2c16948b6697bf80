/*
 * Builds the texts for a failed throw from two templates. Both the basic and the log message get a
 * FAILAPPROACH section. When the approach failed, this section is the fail-approach template. Its
 * log form names the approacher in DEFENDER and the attacker in ATTACKER and gives the readable
 * stance loss in STANCE. Otherwise the section is empty.
 */
using Vellezo.Rlcs.Combat.Actions.Outcome.Data;
using Vellezo.Rlcs.Combat.Messages;
using Vellezo.Rlcs.Utils;

using System;
namespace Vellezo.Rlcs.Combat.Actions.Outcome.Messages
{
	public class ThrowFailedMessageWrapper : MessageWrapper
	{
        public ThrowFailedMessageWrapper(CombatMessageTemplate failedMessageTpl, CombatMessageTemplate failApproachMessageTpl, ThrowFailedData data)
        {
            message = failedMessageTpl.GetLocalizedBasicMessage(translator);
            logMessage = failedMessageTpl.GetLocalizedLogMessage(translator);

            // FAILAPPROACH is filled in both branches. In the basic message the appended text
            // follows a line break, and in the log message it is inserted inline. The names and
            // stance are filled into logAppend before it is inserted.
            var FailApproachParamName = "FAILAPPROACH";
            if (data.FailedApproach)
            {
                var append = failApproachMessageTpl.GetLocalizedBasicMessage(translator);
                message = LocalizationUtils.SetParam(message, FailApproachParamName, $"{System.Environment.NewLine}{append}");

                var logAppend = failApproachMessageTpl.GetLocalizedLogMessage(translator);
                logAppend = LocalizationUtils.SetParam(logAppend, "DEFENDER", data.Approacher.GetLocalizedCharName(translator));
                logAppend = LocalizationUtils.SetParam(logAppend, "ATTACKER", data.Attacker.GetLocalizedCharName(translator));
                logAppend = LocalizationUtils.SetParam(logAppend, "STANCE", ReadableValue.ReadableStance(data.StanceLoss));
                logMessage = LocalizationUtils.SetParam(logMessage, FailApproachParamName, logAppend);

            }
            else {
                message = LocalizationUtils.SetParam(message, FailApproachParamName, string.Empty);
                logMessage = LocalizationUtils.SetParam(logMessage, FailApproachParamName, string.Empty);
            }
        }
	}
}
