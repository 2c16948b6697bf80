/*
 * Event data pairing a defeated character with the character that defeated it. Both values are
 * fixed by the constructor.
 */
using System;

namespace Vellezo.Rlcs.Characters.Events
{
    public class DefeatEventArgs : EventArgs
    {
        public DefeatEventArgs(ICharacter defeated, ICharacter perpetrator)
        {
            Defeated = defeated;
            Perpetrator = perpetrator;
        }

        public ICharacter Defeated { get; private set; }
        public ICharacter Perpetrator { get; private set; }
    }
}
