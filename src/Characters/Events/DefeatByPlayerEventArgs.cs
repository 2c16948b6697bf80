/*
 * Event data carrying the defeated character and the feedback object for a defeat by the player.
 * Both are set in the constructor and cannot be set from outside the class.
 */
using Vellezo.Rlcs.Characters.Defeat;
using System;

namespace Vellezo.Rlcs.Characters.Events
{
    public class DefeatByPlayerEventArgs : EventArgs
    {
        public DefeatByPlayerEventArgs(ICharacter defeated, IDefeatedByPlayerFeedback feedback)
        {
            Defeated = defeated;
            Feedback = feedback;
        }

        public ICharacter Defeated { get; private set; }
        public IDefeatedByPlayerFeedback Feedback { get; private set; }
    }
}
