/*
 * Decides what happens when the player tries to rise to the level just above the current one. It
 * first looks for a setting for that level with a guaranteed vacancy whose opinion requirement the
 * player meets, then for the met setting with the highest partial vacancy, which is rolled; a
 * failed roll leads to a conspiracy offer or a no-vacancy alert. Each promotion is carried out by
 * a fresh PromotionDispenser loaded with the opinion recalculators for that level. finishCallback
 * is called directly or handed on to the dispenser, an alert or the conspiracy.
 */
using System.Linq;
using UnityEngine.Events;
using Vellezo.Rlcs.Rng;
using Vellezo.Rlcs.Characters.Relationships;
using Vellezo.Rlcs.Management.Alerts;
using Vellezo.Rlcs.Interface.Localization;

namespace Vellezo.Rlcs.Characters.Ranks.Promotion
{
    public class PromotionRegulator
    {
        PromotionSettings settings;
        ConspiracySettings conspiracySettings;
        System.Collections.Generic.List<DifferentOpinionHolder> opinionRecalculators;

        public PromotionRegulator(PromotionSettings settings, System.Collections.Generic.List<DifferentOpinionHolder> opinionRecalculators, ConspiracySettings conspiracySettings)
        {
            this.settings = settings;
            this.opinionRecalculators = opinionRecalculators;
            this.conspiracySettings = conspiracySettings;
        }

        public void AttemptPromotion(IPlayer player, UnityAction finishCallback)
        {
            var nextRank = player.Rank.GetNextRank();
            if(nextRank == null)
            {
                //Player is already the highest rank possible
                finishCallback();
                return;
            }

            // Example: next-level settings with Vacancy 1.0 (requirement unmet), 0.7 and 0.3 (both
            // met) find nothing here and go on to roll with 0.7.
            var promotionQualifieFreeSpot = FullVacancyRetrieve(nextRank.Level, player.PlayerOpinions);
            if(promotionQualifieFreeSpot != null)
            {
                ExecutePromotion(promotionQualifieFreeSpot, player, finishCallback);
            }
            else
            {
                var promotionQualifiePossibleSpot = PossibleVacancyRetrieve(nextRank.Level, player.PlayerOpinions);
                if(promotionQualifiePossibleSpot != null)
                {
                    // A failed roll does not fall back to lower-vacancy settings; it goes straight
                    // to the conspiracy path.
                    if (RandomLocator.RandomGenerator.Roll(promotionQualifiePossibleSpot.Vacancy))
                    {
                        ExecutePromotion(promotionQualifiePossibleSpot, player, finishCallback);
                    }
                    else
                    {
                        //No spot, but still possible to rank up via conspiracy
                        AttemptConspiracy(player, promotionQualifiePossibleSpot, finishCallback);
                    }
                }
                else
                {
                    //Not even a possible vacancy. The player did not meet the requirements
                    finishCallback();
                }
            }
        }

        #region Helpers

        /// <summary>
        /// Since Vacancy is limited to 0..1 in the inspector, &gt;= 1 matches only settings at
        /// exactly 1; list order decides among several.
        /// </summary>
        private PromotionRankSetting FullVacancyRetrieve(int nextRankId, Opinions playerOpinions)
        {
            return settings.PromotionRankSettings
                .Where(prs => prs.RankLevel == nextRankId && prs.Vacancy >= 1 && prs.PromotionReq.IsSatisfied(playerOpinions))
                .FirstOrDefault();
        }

        private PromotionRankSetting PossibleVacancyRetrieve(int nextRankId, Opinions playerOpinions)
        {
            // OrderByDescending is stable, so among settings with equal Vacancy the earlier one in
            // the list wins.
            return settings.PromotionRankSettings
                .Where(prs => prs.RankLevel == nextRankId && prs.Vacancy < 1 && prs.PromotionReq.IsSatisfied(playerOpinions))
                .OrderByDescending(prs => prs.Vacancy)
                .FirstOrDefault();
        }

        private void AttemptConspiracy(IPlayer player, PromotionRankSetting promotionQualified, UnityAction finishCallback)
        {
            // The dispenser is built from the same setting whose roll failed, so a successful
            // conspiracy uses its promotion message and recalculators.
            var conspiracy = new Conspiracy(conspiracySettings);
            if (conspiracy.PonderConspiracy(player.Stats.Virtue))
            {
                conspiracy.OfferConspiracy(player, MakePromotionDispenser(promotionQualified), finishCallback);
            }
            else
            {
                //No spot and no possible to rank up via conspiracy because virtue is not low enough
                AlertDispatcher.Dispatch(TranslationLocator.Translator.LocalizeKey(settings.NoVacancyMessage), finishCallback);
            }
        }

        private System.Collections.Generic.IEnumerable<DifferentOpinionHolder> GetOpinionRecalculators(int nextRankLevel)
        {
            // Matches by the level being promoted to, not by the current level.
            return opinionRecalculators.Where(opRec => opRec.RankLevel == nextRankLevel);
        }

        private void ExecutePromotion(PromotionRankSetting promotionQualified, IPlayer player, UnityAction finishCallback)
        {
            var promotionDispenser = MakePromotionDispenser(promotionQualified);

            promotionDispenser.ExecutePromotion(player.Rank, player.PlayerOpinions, finishCallback);
        }

        private IPromotionDispenser MakePromotionDispenser(PromotionRankSetting promotionRankSetting)
        {
            // A new dispenser per promotion keeps recalculators from piling up across attempts.
            IPromotionDispenser promotionDispenser = new PromotionDispenser(promotionRankSetting.PromotionMessage, settings.RankPlaceHolder);
            foreach (var opRec in GetOpinionRecalculators(promotionRankSetting.RankLevel))
            {
                promotionDispenser.AddOpinionRecalculator(opRec);
            }

            return promotionDispenser;
        }
        #endregion
    }
}
