/*
 * Carries out one promotion: raises the player's rank, lets each added opinion recalculator alter
 * opinions, then shows a localized message naming the new rank and hands the callback to that
 * alert.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using Vellezo.Rlcs.Characters.Relationships;
using Vellezo.Rlcs.Common.Confirms;
using Vellezo.Rlcs.Interface.Localization;
using Vellezo.Rlcs.Management.Alerts;

namespace Vellezo.Rlcs.Characters.Ranks.Promotion
{
    public class PromotionDispenser : IPromotionDispenser
    {
        private string promotionMessageLocKey;
        private string rankNamePlaceHolder;
        private ICollection<DifferentOpinionHolder> opRecalculators;

        public PromotionDispenser(string promotionMessageLocKey, string rankNamePlaceHolder)
        {
            this.promotionMessageLocKey = promotionMessageLocKey;
            this.rankNamePlaceHolder = rankNamePlaceHolder;
            this.opRecalculators = new List<DifferentOpinionHolder>();
        }

        public void AddOpinionRecalculator(DifferentOpinionHolder recalculator)
        {
            opRecalculators.Add(recalculator);
        }

        public void ExecutePromotion(PlayerRank rank, Opinions playerOpinions, UnityAction promotionCallback)
        {
            // Promote runs first so the recalculators and the rank name inserted into the message
            // both see the new rank.
            rank.Promote();

            foreach(var opRec in opRecalculators)
            {
                opRec.AlterOpinion(playerOpinions);
            }

            var translator = TranslationLocator.Translator;
            var promotionMessage = TranslationLocator.Translator.LocalizeKey(promotionMessageLocKey);
            // SetParam replaces rankNamePlaceHolder in the localized text with the localized rank
            // name; promotionCallback runs only through the alert.
            promotionMessage = translator.SetParam(promotionMessage, rankNamePlaceHolder, rank.CurrentRankLocalizedName(translator));
            AlertDispatcher.Dispatch(promotionMessage, promotionCallback);
        }
    }
}
