/*
 * Result of a successful respite. FatigueRecovered is always 1, set in the constructor with no
 * parameter to change it.
 */
using Vellezo.Rlcs.Characters;

namespace Vellezo.Rlcs.Combat.Actions.Outcome.Data
{
    public class RespiteSuccessfulData
    {
        private ICharacter performer;
        private int fatigueRecovered;

        public RespiteSuccessfulData(ICharacter performer)
        {
            Performer = performer;
            this.fatigueRecovered = 1;
        }

        public ICharacter Performer
        {
            get => performer;
            private set => performer = value;
        }


        public int FatigueRecovered => fatigueRecovered;
    }
}
