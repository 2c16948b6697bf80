/*
 * Declares promotion handling, which takes a rank, the player's opinions and a UnityAction
 * callback, and accepts opinion recalculators to register.
 */
using Vellezo.Rlcs.Characters.Relationships;
using UnityEngine.Events;

namespace Vellezo.Rlcs.Characters.Ranks.Promotion
{
    public interface IPromotionDispenser
    {
        void AddOpinionRecalculator(DifferentOpinionHolder recalculator);
        void ExecutePromotion(PlayerRank rank, Opinions playerOpinions, UnityAction promotionCallback);
    }
}
