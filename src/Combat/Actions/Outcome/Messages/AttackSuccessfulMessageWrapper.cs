/*
 * Builds the texts for a successful attack. The log message gets the defender's name in DEFENDER
 * and the damage in HP. Both texts then get an ARMOR section: when the armor was not bypassed, it
 * is the armor template with the absorbed damage in DP, and when it was bypassed it is empty.
 */
using Vellezo.Rlcs.Combat.Actions.Outcome.Data;
using Vellezo.Rlcs.Combat.Messages;
using Vellezo.Rlcs.Utils;

using System;
namespace Vellezo.Rlcs.Combat.Actions.Outcome.Messages
{
	public class AttackSuccessfulMessageWrapper : MessageWrapper
	{
        public AttackSuccessfulMessageWrapper(CombatMessageTemplate successMessageTpl, CombatMessageTemplate armorMessageTpl, AttackSuccessfulData data)
        {
            message = successMessageTpl.GetLocalizedBasicMessage(translator);
            logMessage = successMessageTpl.GetLocalizedLogMessage(translator);
            logMessage = LocalizationUtils.SetParam(logMessage, "DEFENDER", data.Target.GetLocalizedCharName(translator));
            logMessage = LocalizationUtils.SetParam(logMessage, "HP", data.Damage.ToString());

            // ARMOR is filled in both branches. In the basic message the armor text is placed
            // after a line break, and in the log message it is inserted directly. For example, an
            // absorbed damage of 4 puts "4" into DP in both armor texts.
            string armorParamName = "ARMOR";
            if (!data.ArmorBypassData.Bypassed)
            {
                string dpParamName = "DP";
                string val = data.ArmorAbsorbedDamage.ToString();

                string localized = LocalizationUtils.SetParam(armorMessageTpl.GetLocalizedBasicMessage(translator), dpParamName, val);
                message = LocalizationUtils.SetParam(message, armorParamName, $"{System.Environment.NewLine}{localized}");

                string logLocalized = LocalizationUtils.SetParam(armorMessageTpl.GetLocalizedLogMessage(translator), dpParamName, val);
                logMessage = LocalizationUtils.SetParam(logMessage, armorParamName, logLocalized);
            }
            else
            {
                message = LocalizationUtils.SetParam(message, armorParamName, string.Empty);
                logMessage = LocalizationUtils.SetParam(logMessage, armorParamName, string.Empty);
            }
        }
	}
}
