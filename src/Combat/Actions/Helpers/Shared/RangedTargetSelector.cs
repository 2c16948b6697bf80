/*
 * Picks one body part of the target at random, weighting each entry of target.Body.Parts by a
 * proportion value. A non-marksman weights each part by its TargetChance alone. A marksman also
 * multiplies by the part's DamageMultiplier and by the share of the part lacking armor cover, so
 * exposed, high-damage parts gain weight.
 */
using System;
using System.Collections.Generic;
using Vellezo.Rlcs.Characters;
using Vellezo.Rlcs.Characters.Anatomy;
using Vellezo.Rlcs.Combat.Settings;
using Vellezo.Rlcs.Rng;
using Vellezo.Rlcs.Utils;
using UnityEngine;

#pragma warning disable 649
namespace Vellezo.Rlcs.Combat.Actions.Helpers.Shared
{
    public class RangedTargetSelector : ScriptableObject
    {
        [SerializeField] private ArmorBypassSettings armorBypassSettings;

        public BodyPartType PickBodyPart(ICharacter target, bool marksman)
        {
            Func<BodyPartType, float> pbcRetriever;

            if (marksman)
            {
                pbcRetriever = ((bp) =>
                {
                    var coverCalculator = target.CoverCalculator;
                    // Cover is computed against the MaxArmorCover from the bypass settings.
                    var coverLackPercentage =
                        coverCalculator.CalculateCover(bp, armorBypassSettings.MaxArmorCover)
                            .LackingCoverPercentage;
                    // TargetChance 0.2, DamageMultiplier 1.5 and LackingCoverPercentage 0.4 give a
                    // weight of 0.12, and a part with no lacking cover weighs 0.
                    return bp.TargetChance * bp.DamageMultiplier * coverLackPercentage;
                });
            }
            else
            {
                pbcRetriever = (bp) => bp.TargetChance;
            }

            List<ProportionValue<BodyPartType>> bodyPartProportions =
                new List<ProportionValue<BodyPartType>>();
            foreach (BodyPartType tempBp in target.Body.Parts)
            {
                bodyPartProportions.Add(ProportionValue.Create(pbcRetriever(tempBp), tempBp));
            }

            BodyPartType targetBodyPart = ProportionValue.ChooseByRandom(bodyPartProportions,
                RandomLocator.RandomGenerator).Value;
            return targetBodyPart;
        }
    }
}
