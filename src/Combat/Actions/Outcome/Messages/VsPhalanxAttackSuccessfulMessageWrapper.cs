/*
 * Builds the texts for a successful attack against a phalanx. The log message gets the defender's
 * name in DEFENDER and the damage in HP. Both texts always get an armor section with the absorbed
 * damage in DP.
 */
using Vellezo.Rlcs.Combat.Actions.Outcome.Data;
using Vellezo.Rlcs.Combat.Messages;
using Vellezo.Rlcs.Utils;

using System;
namespace Vellezo.Rlcs.Combat.Actions.Outcome.Messages
{
	public class VsPhalanxAttackSuccessfulMessageWrapper : MessageWrapper
	{
        public VsPhalanxAttackSuccessfulMessageWrapper(CombatMessageTemplate successMessageTpl, CombatMessageTemplate armorMessageTpl, VsPhalanxAttackSuccessfulData data)
        {
            message = successMessageTpl.GetLocalizedBasicMessage(translator);
            logMessage = successMessageTpl.GetLocalizedLogMessage(translator);
            logMessage = LocalizationUtils.SetParam(logMessage, "DEFENDER", data.Target.GetLocalizedCharName(translator));
            logMessage = LocalizationUtils.SetParam(logMessage, "HP", data.Damage.ToString());

            // There is no bypass check here, so ARMOR is always filled from the armor template. In
            // the basic message it follows a line break, and in the log message it is inserted
            // inline. For example, an absorbed damage of 5 fills DP with "5".
            string armorParamName = "ARMOR";
            string dpParamName = "DP";
            var val = data.ArmorAbsorbedDamage.ToString();

            var localized = LocalizationUtils.SetParam(armorMessageTpl.GetLocalizedBasicMessage(translator), dpParamName, val);
            message = LocalizationUtils.SetParam(message, armorParamName, $"{System.Environment.NewLine}{localized}");

            var logLocalized = LocalizationUtils.SetParam(armorMessageTpl.GetLocalizedLogMessage(translator), dpParamName, val);
            logMessage = LocalizationUtils.SetParam(logMessage, armorParamName, logLocalized);
        }
	}
}
