/*
 * Builds a FeintSpecificAction from the helper, sub-action and target when constructed. Execute
 * passes that prebuilt instance to the attacker's Fighter.Action, so repeated Execute calls pass
 * the same object each time.
 */
using Vellezo.Rlcs.Characters;
using Vellezo.Rlcs.Combat.Actions.Specific;
using Vellezo.Rlcs.Combat.Actions.Types.SubActions;
using Vellezo.Rlcs.Combat.Actions.Helpers;

namespace Vellezo.Rlcs.Combat.Actions.Commands
{
    public class FeintActionCommand : IActionCommand
    {
        private ICharacter attacker;
        private ISpecificAction specificAction;

        public FeintActionCommand(FeintActionHelper helper, ICharacter attacker,ICharacter target, IFeintSubAction subAction)
        {
            this.attacker = attacker;
            this.specificAction = new FeintSpecificAction(helper,subAction, target);
        }

        public void Execute()
        {
            attacker.Fighter.Action(specificAction);
        }

    }
}
