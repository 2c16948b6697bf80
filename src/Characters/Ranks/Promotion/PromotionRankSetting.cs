/*
 * Promotion data for one rank level: opinion requirement, message key and vacancy chance, which
 * PromotionRegulator uses to choose a guaranteed slot, a roll or a conspiracy.
 */
using System;
using UnityEngine;

namespace Vellezo.Rlcs.Characters.Ranks.Promotion
{
    [CreateAssetMenu(fileName = "PromotionRankSetting", menuName = "Rlcs/Character/Promotion/RankSetting")]
    public class PromotionRankSetting : ScriptableObject
    {
        /// <summary>
        /// FormerlySerializedAs lets assets that stored this value under rankId still load into
        /// rankLevel.
        /// </summary>
        [SerializeField]
        [UnityEngine.Serialization.FormerlySerializedAs("rankId")]
        private int rankLevel;

        [SerializeField][Tooltip("Promotion requirements")]
        private PromotionRequirement promotionReq;

        [SerializeField][Tooltip("Message to show on promotion")]
        private string promotionMessage;

        /// <summary>
        /// A value of 1 counts as a guaranteed free spot; anything below 1 is rolled.
        /// </summary>
        [SerializeField][Range(0f, 1f)][Tooltip("Chance that the position will be free when the player is eligible")]
        private float vacancy;

        public int RankLevel { get => rankLevel; }
        public PromotionRequirement PromotionReq { get => promotionReq; }
        public string PromotionMessage { get => promotionMessage; }
        public float Vacancy { get => vacancy; }

        private void OnValidate()
        {
        
        }
    }
}
