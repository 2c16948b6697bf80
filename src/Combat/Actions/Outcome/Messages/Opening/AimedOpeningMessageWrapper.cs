/*
 * Builds the opening text for an attack aimed at a body part. The translator, message and
 * logMessage come from MessageWrapper. The player-facing message fills only BODYPART, while the
 * log message also fills ATTACKER and DEFENDER with localized character names.
 */
using Vellezo.Rlcs.Characters;
using Vellezo.Rlcs.Combat.Messages;
using Vellezo.Rlcs.Characters.Anatomy;
using Vellezo.Rlcs.Utils;

namespace Vellezo.Rlcs.Combat.Actions.Outcome.Messages.Opening
{
    public class AimedOpeningMessageWrapper : MessageWrapper
    {
        public AimedOpeningMessageWrapper(ICharacter attacker, ICharacter target,
            BodyPartType bpTarget, CombatMessageTemplate openingMessageTpl)
        {
            // One constant keeps the placeholder name identical in both strings, and the localized
            // part name is computed once and reused.
            const string bodyPartParam = "BODYPART";
            string bodyPart = bpTarget.GetLocalizedBodyPartName(translator);

            message = openingMessageTpl.GetLocalizedBasicMessage(translator);
            // SetParam returns its result rather than changing the string in place, so every call
            // is assigned back.
            message = message.SetParam(bodyPartParam, bodyPart);

            logMessage = openingMessageTpl.GetLocalizedLogMessage(translator);
            logMessage = logMessage.SetParam("ATTACKER", attacker.GetLocalizedCharName(translator));
            logMessage = logMessage.SetParam("DEFENDER", target.GetLocalizedCharName(translator));
            logMessage = logMessage.SetParam(bodyPartParam, bodyPart);
        }
    }
}
