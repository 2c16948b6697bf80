/*
 * Prebuilds a ThrowSpecificAction from the helper, throw message container and target. The
 * attacker is kept apart and only receives the action through its Fighter.Action when Execute
 * runs.
 */
using Vellezo.Rlcs.Characters;
using Vellezo.Rlcs.Combat.Actions.Helpers;
using Vellezo.Rlcs.Combat.Actions.Specific;
using Vellezo.Rlcs.Combat.Messages.Containers;

namespace Vellezo.Rlcs.Combat.Actions.Commands
{
    public class ThrowActionCommand : IActionCommand
    {
        private ICharacter attacker;
        private ISpecificAction specificAction;

        public ThrowActionCommand(ThrowActionHelper helper, IThrowActionMessageContainer throwMessageContainer,
            ICharacter attacker, ICharacter target)
        {
            this.attacker = attacker;
            this.specificAction = new ThrowSpecificAction(helper, throwMessageContainer, target);
        }

        public void Execute()
        {
            attacker.Fighter.Action(specificAction);
        }
    }
}
