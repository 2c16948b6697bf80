/*
 * Takes no target: the constructor builds a RespiteSpecificAction from the helper and basic
 * message container. Each Execute passes that same instance to the performer's Fighter.Action.
 */
using Vellezo.Rlcs.Characters;
using Vellezo.Rlcs.Combat.Actions.Helpers;
using Vellezo.Rlcs.Combat.Actions.Specific;
using Vellezo.Rlcs.Combat.Messages.Containers;

namespace Vellezo.Rlcs.Combat.Actions.Commands
{
    public class RespiteActionCommand : IActionCommand
    {
        private ICharacter performer;
        private ISpecificAction specificAction;

        public RespiteActionCommand(RespiteActionHelper helper, IBasicMessageContainer messageContainer,
            ICharacter performer)
        {
            this.performer = performer;
            specificAction = new RespiteSpecificAction(helper, messageContainer);
        }

        public void Execute()
        {
            performer.Fighter.Action(specificAction);
        }
    }
}
