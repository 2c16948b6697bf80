/*
 * Builds the opening text for an action with one performer. The player-facing message is used
 * exactly as localized, and the log message fills only ATTACKER, with the performer's localized
 * name.
 */
using Vellezo.Rlcs.Characters;
using Vellezo.Rlcs.Combat.Messages;
using Vellezo.Rlcs.Utils;

namespace Vellezo.Rlcs.Combat.Actions.Outcome.Messages.Opening
{
    public class SimpleOpeningMessageWrapper : MessageWrapper
    {
        public SimpleOpeningMessageWrapper(ICharacter performer, CombatMessageTemplate openingMessageTpl)
        {
            message = openingMessageTpl.GetLocalizedBasicMessage(translator);
            
            logMessage = openingMessageTpl.GetLocalizedLogMessage(translator);
            logMessage = logMessage.SetParam("ATTACKER", performer.GetLocalizedCharName(translator));
        }
    }
}
