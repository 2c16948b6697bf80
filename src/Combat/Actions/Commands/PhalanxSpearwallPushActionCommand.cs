/*
 * Turns a spearwall push against one target into a command. The PhalanxSpearwallPushSpecificAction
 * is built once from the helper, the resistable-action message container and the target, and the
 * attacker is not passed to it. Execute only forwards the action to the attacker's Fighter.
 */
using Vellezo.Rlcs.Characters;
using Vellezo.Rlcs.Combat.Actions.Helpers;
using Vellezo.Rlcs.Combat.Actions.Helpers.Shared;
using Vellezo.Rlcs.Combat.Actions.Specific;
using Vellezo.Rlcs.Combat.Messages.Containers;

namespace Vellezo.Rlcs.Combat.Actions.Commands
{
    public class PhalanxSpearwallPushActionCommand : IActionCommand
    {
        private ICharacter attacker;
        private ISpecificAction specificAction;

        public PhalanxSpearwallPushActionCommand(PhalanxSpearwallPushActionHelper helper,
            IResistableActionMessageContainer spearwallPushMessageContainer, ICharacter attacker, ICharacter target)
        {
            this.attacker = attacker;
            specificAction = new PhalanxSpearwallPushSpecificAction(helper,
                spearwallPushMessageContainer, target);
        }

        public void Execute()
        {
            attacker.Fighter.Action(specificAction);
        }
    }
}
