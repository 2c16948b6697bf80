/*
 * Base asset for an action that changes player opinions on promotion to RankLevel;
 * PromotionRegulator selects instances by that level.
 */
using UnityEngine;
using Vellezo.Rlcs.Characters.Relationships;

namespace Vellezo.Rlcs.Characters.Ranks.Promotion
{
    public abstract class DifferentOpinionHolder : ScriptableObject
    {
        [SerializeField][Tooltip("Rank triggering this opinion holder change")]
        int rankLevel;

        public abstract void AlterOpinion(Opinions playerOpinions);

        public int RankLevel { get => rankLevel; }

        protected virtual void OnValidate()
        {

        }
    }
}
