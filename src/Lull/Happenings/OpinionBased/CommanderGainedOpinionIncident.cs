using System.Collections.Generic;
using Vellezo.Rlcs.Characters;
using Vellezo.Rlcs.Dialogue.Messages;
using Vellezo.Rlcs.Interface.Localization;
using Vellezo.Rlcs.Rng;
using UnityEngine;

namespace Vellezo.Rlcs.Lull.Happenings.OpinionBased
{
    /// <summary>
    /// Models an incident indicating that the commander is becoming fond of the player: both the player's
    /// mood and the commander's opinion of the player increase.
    /// </summary>
    public class CommanderGainedOpinionIncident : OpinionIncident
    {
        [SerializeField] private int opinionGain;
        [SerializeField] private int moodGain;
        
        [SerializeField]
        private AlteredValueTemplate valueChangeTemplate;

        protected override IEnumerable<string> TriggerPrimitive(IPlayer player, IRandom random, ILocalizer translator)
        {
            // Stats change before the messages are composed. The messages report the configured
            // gains, not the resulting totals.
            player.Stats.Mood += moodGain;

            player.PlayerOpinions.Commander.Score += opinionGain;

            Debug.Log("New mood: " + player.Stats.Mood);
            Debug.Log("New opinion: " + player.PlayerOpinions.Commander.Score);

            // The opinion line comes first, then the mood line. Trigger appends both after the
            // incident's intro text.
            return new[]
            {
                valueChangeTemplate.ComposeOpinionMessage(player.PlayerOpinions.Commander.NameLocalizationKey,
                    opinionGain, translator),
                valueChangeTemplate.ComposeMoodMessage(moodGain, translator)
            };
        }

        protected override void OnValidate()
        {
            base.OnValidate();
        }
    }
}
