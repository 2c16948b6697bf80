/*
 * Prebuilds a VsPhalanxPushSpecificAction for the target. The parameter named
 * decoyMessageContainer is passed on as the push action's resistable-action message container.
 * Execute hands the action to the attacker's Fighter.
 */
using Vellezo.Rlcs.Characters;
using Vellezo.Rlcs.Combat.Actions.Helpers;
using Vellezo.Rlcs.Combat.Actions.Helpers.Shared;
using Vellezo.Rlcs.Combat.Actions.Specific;
using Vellezo.Rlcs.Combat.Messages.Containers;

namespace Vellezo.Rlcs.Combat.Actions.Commands
{
    public class VsPhalanxPushActionCommand : IActionCommand
    {
        private ICharacter attacker;
        private ISpecificAction specificAction;

        public VsPhalanxPushActionCommand(VsPhalanxPushActionHelper helper,
            IResistableActionMessageContainer decoyMessageContainer, ICharacter attacker, ICharacter target)
        {
            this.attacker = attacker;
            this.specificAction = new VsPhalanxPushSpecificAction(helper, decoyMessageContainer, target);
        }

        public void Execute()
        {
            attacker.Fighter.Action(specificAction);
                
        }
    }
}
