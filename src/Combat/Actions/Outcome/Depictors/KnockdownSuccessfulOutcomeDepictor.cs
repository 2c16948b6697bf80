/*
 * Plays a successful knockdown from StanceLossActionData. The performer plays KnockdownSuccessful,
 * the victim plays DefendKnockDown, and the fixed Success sound plays at the performer's peak.
 * Completion is reported when both animations finish.
 */
using Vellezo.Rlcs.Combat.Actions.Outcome.Data;
using Vellezo.Rlcs.Combat.Actions.Outcome.Depictors.Listeners;
using Vellezo.Rlcs.Combat.Sfx;
using Vellezo.Rlcs.Audio;

namespace Vellezo.Rlcs.Combat.Actions.Outcome.Depictors
{
    public class KnockdownSuccessfulOutcomeDepictor : OutcomeDepictor
    {
        private StanceLossActionData data;
        private ResistableEffectSet knockdownSounds;

        public KnockdownSuccessfulOutcomeDepictor(StanceLossActionData data, ResistableEffectSet knockdownSounds)
        {
            this.data = data;
            this.knockdownSounds = knockdownSounds;
        }

        public override void Depict()
        {
            ListenForCompletion(new DoubleDepictionFinishListener(data.Performer.Fighter.Depiction, data.Victim.Fighter.Depiction));

            PeakSoundPlayer peakListener = new PeakSoundPlayer(knockdownSounds.Success);
            peakListener.StartListening(data.Performer.Fighter.Depiction);

            data.Performer.Fighter.Depiction.KnockdownSuccessful();
            // The victim's animation matches the failed-knockdown case; only the attacker's
            // animation and the sound differ.
            data.Victim.Fighter.Depiction.DefendKnockDown();
        }
    }
}
