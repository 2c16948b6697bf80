/*
 * Opinion incident whose effect is a random mood loss: it rolls an amount between the two
 * configured bounds, applies it to the player's mood and returns one localized line describing the
 * change.
 */
using System.Collections.Generic;
using Vellezo.Rlcs.Characters;
using Vellezo.Rlcs.Dialogue.Messages;
using Vellezo.Rlcs.Interface.Localization;
using Vellezo.Rlcs.Rng;
using UnityEngine;

namespace Vellezo.Rlcs.Lull.Happenings.OpinionBased
{
    /// <summary>
    /// Models an incident where a character disliked by another character creates discomfort to the player. 
    /// </summary>
    public class DislikedOpinionIncident : OpinionIncident
    {
        [SerializeField] private int minMoodLoss;
        [SerializeField] private int maxMoodLoss;
        [SerializeField] private AlteredValueTemplate moodDecreaseTemplate;

        protected override IEnumerable<string> TriggerPrimitive(IPlayer player, IRandom random, ILocalizer translator)
        {
            // The roll is negated so adding it lowers mood and the message receives a negative
            // amount: bounds 2 and 5 rolling 3 lower mood by 3 and report -3.
            var moodLoss = -random.RollInterval(minMoodLoss, maxMoodLoss);
            player.Stats.Mood += moodLoss;

            Debug.Log("New mood: " + player.Stats.Mood);

            return new[] {moodDecreaseTemplate.ComposeMoodMessage(moodLoss, translator)};
        }

        protected override void OnValidate()
        {
            base.OnValidate();
        }
    }
}
