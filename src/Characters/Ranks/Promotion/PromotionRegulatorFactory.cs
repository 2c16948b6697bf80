/*
 * Scene component that holds the promotion, recalculator and conspiracy assets set in the
 * inspector and builds a PromotionRegulator from them on request.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Vellezo.Rlcs.Characters.Ranks.Promotion
{
    public class PromotionRegulatorFactory : MonoBehaviour
    {
        [SerializeField][Tooltip("Settings for promotion availability and requirements")]
        PromotionSettings settings;

        [SerializeField][Tooltip("Used for recalculating the opinion in case the holder of a specific opinion changes with a new rank")]
        List<DifferentOpinionHolder> opinionRecalculators;

        [SerializeField][Tooltip("Settings used for conspiracy (when the player qualifies for a rank that is not currently available)")]
        ConspiracySettings conspiracySettings;

        public PromotionRegulator MakePromotionRegulator()
        {
            // The list is passed by reference, so every regulator built here shares the same list
            // instance.
            return new PromotionRegulator(settings, opinionRecalculators, conspiracySettings);
        }
    }
}
