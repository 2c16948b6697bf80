/*
 * Has no access modifier, so it is internal to its assembly. The constructor builds a
 * RecoverSpecificAction from the helper and message container, and Execute passes it to the
 * performer's Fighter.
 */
using Vellezo.Rlcs.Characters;
using Vellezo.Rlcs.Combat.Actions.Helpers;
using Vellezo.Rlcs.Combat.Actions.Specific;
using Vellezo.Rlcs.Combat.Messages.Containers;

namespace Vellezo.Rlcs.Combat.Actions.Commands
{
    class RecoverActionCommand : IActionCommand
    {
        
        private ICharacter performer;
        private ISpecificAction specificAction;

        public RecoverActionCommand(RecoverActionHelper helper, IRecoverMessageContainer recoverMessageContainer, ICharacter performer)
        {
            this.performer = performer;
            specificAction = new RecoverSpecificAction(helper, recoverMessageContainer);
        }
        public void Execute()
        {
            performer.Fighter.Action(specificAction);
        }

    }
}
