/*
 * Asset listing the per-rank promotion settings plus the no-vacancy message key and the rank-name
 * placeholder, all read by PromotionRegulator.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Vellezo.Rlcs.Characters.Ranks.Promotion
{
    public class PromotionSettings : ScriptableObject
    {
        /// <summary>
        /// Several entries may share one level; the regulator picks among them by vacancy and
        /// requirement.
        /// </summary>
        [SerializeField][Tooltip("Promotion settings for every rank")]
        private List<PromotionRankSetting> promotionRankSettings;

        [SerializeField][Tooltip("Message explaining that the played would have been promoted if there was a position available")]
        private string noVacancyMessage;

        /// <summary>
        /// The token that PromotionDispenser replaces with the localized rank name.
        /// </summary>
        [SerializeField][Tooltip("Rank name placeholder in promotion messages")]
        private string rankPlaceHolder;

        public IEnumerable<PromotionRankSetting> PromotionRankSettings { get => promotionRankSettings; }
        public string RankPlaceHolder { get => rankPlaceHolder; }
        public string NoVacancyMessage { get => noVacancyMessage; }

        private void OnValidate()
        {
        }
    }
}
