/*
 * Builds the opening text for an attack on a character with no aimed body part. The player-facing
 * message is used as localized, and the log message fills ATTACKER and DEFENDER with the localized
 * names of attacker and target.
 */
using Vellezo.Rlcs.Characters;
using Vellezo.Rlcs.Combat.Messages;
using Vellezo.Rlcs.Utils;

namespace Vellezo.Rlcs.Combat.Actions.Outcome.Messages.Opening
{
    public class UnaimedOpeningMessageWrapper : MessageWrapper
    {
        public UnaimedOpeningMessageWrapper(ICharacter attacker, ICharacter target, CombatMessageTemplate openingMessageTpl)
        {
            message = openingMessageTpl.GetLocalizedBasicMessage(translator);

            logMessage = openingMessageTpl.GetLocalizedLogMessage(translator);
            logMessage = logMessage.SetParam("ATTACKER", attacker.GetLocalizedCharName(translator));
            logMessage = logMessage.SetParam("DEFENDER", target.GetLocalizedCharName(translator));
        }
    }
}
