/*
 * Turns the player's mood and opinion changes into localized popup messages. Start fetches the
 * player from PlayerLocator and subscribes to the comrades, superior and commander OpinionChanged
 * events and to the stats' MoodChanged event. Each handler builds text through the
 * CondensedMessageTemplate from the change's AllottedChange and the current translator, then hands
 * it to the PlayerVariationPopup, which queues it. OnDisable and OnEnable drop and restore the
 * subscriptions, so a disabled listener publishes nothing.
 */
using Vellezo.Rlcs.Characters;
using Vellezo.Rlcs.Characters.Events;
using Vellezo.Rlcs.Dialogue.Messages;
using UnityEngine;
using Vellezo.Rlcs.Interface.Localization;

namespace Vellezo.Rlcs.Combat.UI.Messages
{
    public class PlayerVariationListener : MonoBehaviour
    {
        [SerializeField]
        private PlayerVariationPopup popupMaker;

        [SerializeField]
        private CondensedMessageTemplate changeMessageMaker;

        private IPlayer player;


        private void OnEnable()
        {
            // On the first activation OnEnable runs before Start, while player is still null. The
            // check leaves the first subscription to Start and only resubscribes on later
            // re-enables, which avoids duplicate handlers.
            if (this.player != null)
            {
                this.ListenPlayer();
            }
        }

        private void Start()
        {
            this.player = PlayerLocator.GetPlayer();
            this.ListenPlayer();
        }

        private void OnDisable()
        {
            if (this.player != null)
            {
                this.UnlistenPlayer();
            }
        }

        private void Stats_MoodChanged(object sender, ValueChangeEventArgs<int> change)
        {
            // Mood messages carry only the change amount, while opinion messages also pass a
            // group's name key.
            string message = this.changeMessageMaker.GetMoodMessage(change.AllottedChange, TranslationLocator.Translator);
            this.popupMaker.PublishMessage(message);
        }

        private void Commander_OpinionChanged(object sender, ValueChangeEventArgs<int> change)
        {
            // The name key comes from the same opinion group whose event fired, so each of the
            // three handlers labels its message with its own group.
            string message = this.changeMessageMaker.GetOpinionMessage(
                this.player.PlayerOpinions.Commander.NameLocalizationKey,
                change.AllottedChange, 
                TranslationLocator.Translator
                );
            this.popupMaker.PublishMessage(message);
        }

        private void Superior_OpinionChanged(object sender, ValueChangeEventArgs<int> change)
        {
            string message = this.changeMessageMaker.GetOpinionMessage(
                this.player.PlayerOpinions.Superior.NameLocalizationKey, 
                change.AllottedChange, 
                TranslationLocator.Translator
            );
            this.popupMaker.PublishMessage(message);
        }

        private void Comrades_OpinionChanged(object sender, ValueChangeEventArgs<int> change)
        {
            string message = this.changeMessageMaker.GetOpinionMessage(
                this.player.PlayerOpinions.Comrades.NameLocalizationKey,
                change.AllottedChange, 
                TranslationLocator.Translator
            );
            this.popupMaker.PublishMessage(message);
        }

        private void ListenPlayer()
        {
            player.PlayerOpinions.Comrades.OpinionChanged += this.Comrades_OpinionChanged;
            player.PlayerOpinions.Superior.OpinionChanged += this.Superior_OpinionChanged;
            player.PlayerOpinions.Commander.OpinionChanged += this.Commander_OpinionChanged;
            player.Stats.MoodChanged += this.Stats_MoodChanged;
        }

        private void UnlistenPlayer()
        {
            player.PlayerOpinions.Comrades.OpinionChanged -= this.Comrades_OpinionChanged;
            player.PlayerOpinions.Superior.OpinionChanged -= this.Superior_OpinionChanged;
            player.PlayerOpinions.Commander.OpinionChanged -= this.Commander_OpinionChanged;
            player.Stats.MoodChanged -= this.Stats_MoodChanged;
        }


        private void OnValidate()
        {
        }
    }
}
