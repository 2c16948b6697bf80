/*
 * Builds the texts for a successful throw. A critical hit uses the critical template with no armor
 * section. Otherwise it uses the success template, with an ARMOR section that is filled or left
 * empty depending on whether the armor was bypassed. After either path, the localized body part
 * name goes into BODYPART in both texts. The log message then gets the target's name in DEFENDER
 * and the damage in HP.
 */
using Vellezo.Rlcs.Combat.Actions.Outcome.Data;
using Vellezo.Rlcs.Combat.Messages;
using Vellezo.Rlcs.Utils;
using System;

namespace Vellezo.Rlcs.Combat.Actions.Outcome.Messages
{
	public class ThrowSuccessfulMessageWrapper : MessageWrapper
	{
        public ThrowSuccessfulMessageWrapper(CombatMessageTemplate successMessageTpl, CombatMessageTemplate armorMessageTpl, CombatMessageTemplate criticalMessageTpl, ThrowSuccessfulData data)
        {
            var bpParamName = "BODYPART";
            var bpName = data.BpTarget.GetLocalizedBodyPartName(translator);
            
            // The critical branch never touches ARMOR, so the critical template is used with no
            // armor line.
            if (data.CriticalHit)
            {
                message = criticalMessageTpl.GetLocalizedBasicMessage(translator);
                logMessage = criticalMessageTpl.GetLocalizedLogMessage(translator);
            }
            else
            {
                message = successMessageTpl.GetLocalizedBasicMessage(translator);
                logMessage = successMessageTpl.GetLocalizedLogMessage(translator);
            

                // This is the same armor handling as for a plain attack. When the armor holds, the
                // armor template is filled with the absorbed damage in DP, so an absorbed damage
                // of 2 puts "2" into DP. That text goes after a line break in the basic message
                // and inline in the log message. When the armor is bypassed, ARMOR is set to
                // empty.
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
            
            // This runs for both the critical and the normal path, so the body part name, defender
            // and damage are always set. The basic message gets only the body part name.
            message = LocalizationUtils.SetParam(message, bpParamName, bpName);
            logMessage = LocalizationUtils.SetParam(logMessage, bpParamName, bpName);
            logMessage = LocalizationUtils.SetParam(logMessage, "DEFENDER", data.Target.GetLocalizedCharName(translator));
            logMessage = LocalizationUtils.SetParam(logMessage, "HP", data.Damage.ToString());
        }
	}
}
