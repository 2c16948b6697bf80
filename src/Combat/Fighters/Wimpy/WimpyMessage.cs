/*
 * Builds and sends the combat log line for the wimpy penalty. The stored message is used as a
 * localization key, its ATTACKER parameter receives the character's localized name and its MOOD
 * parameter the penalty, and the result goes to the combat message stream.
 */
using Vellezo.Rlcs.Characters;
using Vellezo.Rlcs.Combat.Messages;
using Vellezo.Rlcs.Interface.Localization;

namespace Vellezo.Rlcs.Combat.Fighters.Wimpy
{
    public class WimpyMessage
    {
        /// <summary>
        /// A localization key, not display text. It is resolved on every send with the translator
        /// current at that time.
        /// </summary>
        private string logMessage;
        private ICharacter character;

        public WimpyMessage(string logMessage, ICharacter character)
        {
            this.logMessage = logMessage;
            this.character = character;
        }

        public void CombatLogMessage(int penalty)
        {
            CombatMessageStream.FeedLogMessage(ComposeLogMessage(penalty));
        }

        private string ComposeLogMessage(int penalty)
        {
            ILocalizer translator = TranslationLocator.Translator;
            string message = translator.LocalizeKey(logMessage);
            message = translator.SetParam(message, "ATTACKER", character.GetLocalizedCharName(translator));
            return translator.SetParam(message, "MOOD", penalty);
        }

        private void OnValidate()
        {
            
        }
    }
}
