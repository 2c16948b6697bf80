/*
 * Opinion thresholds for one promotion, each from -100 to 100.
 */
using System;
using UnityEngine;
using Vellezo.Rlcs.Characters.Relationships;

namespace Vellezo.Rlcs.Characters.Ranks.Promotion
{
    [CreateAssetMenu(fileName = "PromotionReq", menuName = "Rlcs/Character/Promotion/Requirement")]
    public class PromotionRequirement : ScriptableObject
    {
        [SerializeField][Range(-100,100)]
        private int comradesOpinionReq;

        [SerializeField][Range(-100,100)]
        private int superiorOpinionReq;

        [SerializeField][Range(-100,100)]
        private int commanderOpinionReq;

        public bool IsSatisfied(Opinions opinions)
        {
            // All three scores must reach their thresholds, inclusively; with comradesOpinionReq
            // 10, a comrades score of 10 passes and 9 fails even if the other two pass.
            return opinions.Comrades.Score >= comradesOpinionReq &&
                opinions.Superior.Score >= superiorOpinionReq &&
                opinions.Commander.Score >= commanderOpinionReq;
        }
    }
}
