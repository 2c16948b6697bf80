/*
 * Reports a player's defeat gains as narration notices instead of alerts. It queues four producers
 * on the player's NarrationNoticeWriter: one for each opinion (comrades, superior, commander) and
 * one for mood. Each producer composes its text through the AlteredValueTemplate.
 */
using Vellezo.Rlcs.Characters.Relationships;
using Vellezo.Rlcs.Dialogue.Messages;
using Vellezo.Rlcs.Interface.Localization;

namespace Vellezo.Rlcs.Characters.Defeat
{
    public class DialogueDefeatedByPlayerFeedback : IDefeatedByPlayerFeedback
    {
        private AlteredValueTemplate gainMessageMaker;

        public DialogueDefeatedByPlayerFeedback(AlteredValueTemplate gainMessageMaker)
        {
            this.gainMessageMaker = gainMessageMaker;
        }

        public void ProduceFeedback(IPlayer player, IPlayerGain gain)
        {
            var opinions = player.PlayerOpinions;

            // The lambdas capture opinions and gain, so the text is composed only when the writer
            // invokes each producer, using the translator current at that moment.
            player.NarrationNoticeWriter.AddNoticeProducer(() => ComposeOpinionMessage(opinions.Comrades, gain.ComradesOp));
            player.NarrationNoticeWriter.AddNoticeProducer(() => ComposeOpinionMessage(opinions.Superior, gain.SuperiorOp));
            player.NarrationNoticeWriter.AddNoticeProducer(() => ComposeOpinionMessage(opinions.Commander, gain.CommanderOp));

            player.NarrationNoticeWriter.AddNoticeProducer(() => ComposeMoodMessage(gain.Mood));
        }

        private string ComposeOpinionMessage(Opinion opinion, int quantity)
        {
            // A zero change produces an empty string instead of a message.
            if (quantity == 0)
            {
                return string.Empty;
            }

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
