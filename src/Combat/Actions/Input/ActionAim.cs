/*
 * Records who performs an action, plus the character and body part they aim at. The performer is
 * fixed at construction, while Target and BpTarget are left open for later assignment.
 */
using Vellezo.Rlcs.Characters;
using Vellezo.Rlcs.Characters.Anatomy;

namespace Vellezo.Rlcs.Combat.Actions.Input
{
    public class ActionAim
    {
        private ICharacter performer;
        private ICharacter target;
        private BodyPartType bpTarget;

        public ActionAim(ICharacter performer)
        {
            Performer = performer;
        }

        public ICharacter Performer
        {
            get => performer;
            private set => performer = value;
        }

        /// <summary>
        /// Stays null until a caller assigns it.
        /// </summary>
        public ICharacter Target
        {
            get => target;
            set => target = value;
        }

        public BodyPartType BpTarget
        {
            get => bpTarget;
            set => bpTarget = value;
        }
    }
}
