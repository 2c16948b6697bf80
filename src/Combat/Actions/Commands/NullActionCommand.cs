/*
 * Each Execute creates a fresh NullSpecificAction and passes it to the performer's Fighter, rather
 * than building the action once in the constructor.
 */
using Vellezo.Rlcs.Characters;
using Vellezo.Rlcs.Combat.Actions.Specific;

namespace Vellezo.Rlcs.Combat.Actions.Commands
{
    public class NullActionCommand : IActionCommand
    {
        private ICharacter performer;

        public NullActionCommand(ICharacter performer)
        {
            this.performer = performer;
        }

        public void Execute()
        {
            performer.Fighter.Action(new NullSpecificAction());
        }
    }
}
