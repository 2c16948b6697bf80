/*
 * Turns a player's gains from a defeat into on-screen alerts. It builds one line each for the
 * comrades, superior and commander opinion changes and one for mood. The AlteredValueTemplate
 * composes each line with the current translator, and all lines go out in a single AlertDispatcher
 * call.
 */
using System.Collections.Generic;
using Vellezo.Rlcs.Management.Alerts;
using Vellezo.Rlcs.Characters.Relationships;
using Vellezo.Rlcs.Dialogue.Messages;
using Vellezo.Rlcs.Interface.Localization;

namespace Vellezo.Rlcs.Characters.Defeat
{
    public class AlertDefeatedByPlayerFeedback : IDefeatedByPlayerFeedback
    {
        private AlteredValueTemplate gainMessageMaker;

        public AlertDefeatedByPlayerFeedback(AlteredValueTemplate gainMessageMaker)
        {
            this.gainMessageMaker = gainMessageMaker;
        }

        public void ProduceFeedback(IPlayer player, IPlayerGain gain)
        {
            var opinions = player.PlayerOpinions;

            var messages = new List<string>();

            // The order of these calls sets the alert order. A zero change gives an empty string
            // that is still added, so the list always has four entries.
            messages.Add(ComposeOpinionMessage(opinions.Comrades, gain.ComradesOp));
            messages.Add(ComposeOpinionMessage(opinions.Superior, gain.SuperiorOp));
            messages.Add(ComposeOpinionMessage(opinions.Commander, gain.CommanderOp));
            messages.Add(ComposeMoodMessage(gain.Mood));

            AlertDispatcher.Dispatch((IEnumerable<string>)messages);
        }

        private string ComposeOpinionMessage(Opinion opinion, int quantity)
        {
            if (quantity == 0)
            {
                return string.Empty;
            }

            // The template gets the opinion's localization key plus the translator, not a
            // translated name.
            return gainMessageMaker.ComposeOpinionMessage(opinion.NameLocalizationKey, quantity, TranslationLocator.Translator);
        }

        private string ComposeMoodMessage(int quantity)
        {
            if (quantity == 0)
            {
                return string.Empty;
            }

            return gainMessageMaker.ComposeMoodMessage(quantity, TranslationLocator.Translator);
        }
    }
}
