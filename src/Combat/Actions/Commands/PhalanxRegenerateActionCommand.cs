/*
 * Takes no target: the constructor builds a PhalanxRegenerateSpecificAction from the helper and
 * basic message container. Execute passes that prebuilt action to the performer's own
 * Fighter.Action.
 */
using Vellezo.Rlcs.Characters;
using Vellezo.Rlcs.Combat.Actions.Helpers;
using Vellezo.Rlcs.Combat.Actions.Specific;
using Vellezo.Rlcs.Combat.Messages.Containers;

namespace Vellezo.Rlcs.Combat.Actions.Commands
{
    public class PhalanxRegenerateActionCommand : IActionCommand
    {
        private ICharacter performer;
        private ISpecificAction specificAction;

        public PhalanxRegenerateActionCommand(PhalanxRegenerateActionHelper helper,
            IBasicMessageContainer messageContainer,
            ICharacter performer)
        {
            this.performer = performer;
            specificAction = new PhalanxRegenerateSpecificAction(helper, messageContainer);
        }

        public void Execute()
        {
            performer.Fighter.Action(specificAction);
        }
    }
}
