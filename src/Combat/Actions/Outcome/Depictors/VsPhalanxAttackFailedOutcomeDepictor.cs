/*
 * Plays a failed attack against a phalanx, reusing the plain AttackFailed and DefendAttack
 * animations. It reads Performer and Victim from StanceLossActionData. The sound at the
 * performer's peak is always sounds.Failure, and completion follows both animations.
 */
using Vellezo.Rlcs.Combat.Actions.Outcome.Data;
using Vellezo.Rlcs.Combat.Actions.Outcome.Depictors.Listeners;
using Vellezo.Rlcs.Combat.Sfx;
using Vellezo.Rlcs.Audio;

namespace Vellezo.Rlcs.Combat.Actions.Outcome.Depictors
{
    public class VsPhalanxAttackFailedOutcomeDepictor : OutcomeDepictor
    {
        private StanceLossActionData data;
        private BasicEffectSet sounds;

        public VsPhalanxAttackFailedOutcomeDepictor(StanceLossActionData data, BasicEffectSet sounds)
        {
            this.data = data;
            this.sounds = sounds;
        }

        public override void Depict()
        {
            ListenForCompletion(new DoubleDepictionFinishListener(data.Performer.Fighter.Depiction, data.Victim.Fighter.Depiction));

            PeakSoundPlayer peakListener = new PeakSoundPlayer(GetAudio());
            peakListener.StartListening(data.Performer.Fighter.Depiction);

            data.Performer.Fighter.Depiction.AttackFailed();
            data.Victim.Fighter.Depiction.DefendAttack();
        }

        private AudioEvent GetAudio()
        {
            return sounds.Failure;
        }
    }
}
