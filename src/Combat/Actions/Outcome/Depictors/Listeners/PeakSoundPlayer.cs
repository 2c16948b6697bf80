/*
 * Plays one sound the first time a depiction reaches its animation peak. It then detaches, so
 * later peaks of the same depiction stay silent.
 */
using Vellezo.Rlcs.Combat.Depictions;
using Vellezo.Rlcs.Audio;
using System;
using Vellezo.Rlcs.Combat.CustomEvents;

namespace Vellezo.Rlcs.Combat.Actions.Outcome.Depictors.Listeners
{
    public class PeakSoundPlayer
    {
        private ICombatDepiction depiction;
        private AudioEvent audioToPlay;
        
        public PeakSoundPlayer(AudioEvent audioToPlay)
        {
            this.audioToPlay = audioToPlay;
        }

        public void StartListening(ICombatDepiction depiction)
        {
            this.depiction = depiction;

            // The depiction's event holds a reference to this instance, which keeps it alive even
            // though depictors keep it only in a local variable.
            depiction.AnimationPeak += Depiction_AnimationPeak;
        }

        private void Depiction_AnimationPeak(object sender, System.EventArgs e)
        {
            depiction.AnimationPeak -= Depiction_AnimationPeak;

            AudioPlayerLocator.SfxPlayer.Play(audioToPlay);
        }
    }
}
